using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace iGUI
{
		public class iGUIColorAction : iGUIAction
		{		
				public Color color;

				public iGUIColorAction ()
				{
				}
				
				#if UNITY_EDITOR
				public override void initFromXmlNode (XmlNode node, Dictionary<string, iGUIElement> iGUIElementTable)
				{
						base.initFromXmlNode (node, iGUIElementTable);
						color = Misc.parseColorAttribute(node.Attributes ["color"].Value);
				}
				#endif
				
				public override void act (iGUIElement caller)
				{
						foreach (iGUIElement target in targets) {
								target.backgroundColor = color;
								target.labelColor = color;
						}
				}
		}
}
