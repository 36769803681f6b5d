using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace iGUI
{		
		public class iGUIDisableCompletedAction : iGUIAction
		{		
				public iGUIDisableCompletedAction ()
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
								//if animation is running we cannot deactivate it already
								if (!target.isEnableAnimRunning){
									//check state, chunk special when gui element was enables and then disabled directly in the same screen update
									target.enabled = false;
								}
								target.isDisableAnimRunning = false;
						}
				}
		}
}
