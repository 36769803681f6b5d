using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace iGUI
{	
		public class iGUIQuitAction : iGUIAction
		{		
				public iGUIQuitAction ()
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
						Application.Quit ();
				}
		}
}
