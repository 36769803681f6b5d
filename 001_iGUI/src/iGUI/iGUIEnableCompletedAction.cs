using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace iGUI
{		
		public class iGUIEnableCompletedAction : iGUIAction
		{		
				public iGUIEnableCompletedAction ()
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
						foreach (iGUIElement target in targets) {
								target.isEnableAnimRunning = false;
						}
				}
		}
}
