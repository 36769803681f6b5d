using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace iGUI
{	
		public class iGUIPauseAction : iGUIAction
		{
				public iGUIPauseAction ()
				{
				}
				
				#if UNITY_EDITOR
				public override void initFromXmlNode (XmlNode node, Dictionary<string, iGUIElement> iGUIElementTable)
				{
						base.initFromXmlNode (node, iGUIElementTable);
				}
				#endif
				
				public override void act (iGUIElement caller)
				{
						Time.timeScale = 0f;
				}
		}
}
