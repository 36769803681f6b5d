using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace iGUI
{		
		public class iGUIEnableAction : iGUIAction
		{		
				public bool toggle = false;
				
				private bool targetState = true;
		
				public iGUIEnableAction ()
				{
				}

				#if UNITY_EDITOR
				public override void initFromXmlNode (XmlNode node, Dictionary<string, iGUIElement> iGUIElementTable)
				{
						base.initFromXmlNode (node, iGUIElementTable);
						toggle = Misc.parseBoolAttribute(node.Attributes ["toggle"].Value);
				}
				#endif

				public override void act (iGUIElement caller)
				{
						foreach (iGUIElement target in targets) {
								target.setEnabled (targetState);
						}
						
						if (toggle) {
								targetState = !targetState;
						}
				}
		}
}
