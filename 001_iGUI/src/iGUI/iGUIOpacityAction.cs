using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace iGUI
{
		public class iGUIOpacityAction : iGUIAction
		{
				public float opacity = 0;
		
				public iGUIOpacityAction ()
				{
				}

				#if UNITY_EDITOR
				public override void initFromXmlNode (XmlNode node, Dictionary<string, iGUIElement> iGUIElementTable)
				{
						base.initFromXmlNode (node, iGUIElementTable);
						opacity = Misc.parseFloatAttribute(node.Attributes ["opacity"].Value);
				}
				#endif
				
				public override void act (iGUIElement caller)
				{
						foreach (iGUIElement target in targets) {
								target.opacity = opacity;
						}
				}
		}
}
