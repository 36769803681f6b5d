using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace iGUI
{
		public class iGUIScaleAction : iGUIAction
		{
				public Vector2 scale;

				public iGUIScaleAction ()
				{
				}
					
				#if UNITY_EDITOR
				public override void initFromXmlNode (XmlNode node, Dictionary<string, iGUIElement> iGUIElementTable)
				{
						base.initFromXmlNode (node, iGUIElementTable);
						scale = Misc.parseVector2Attribute(node.Attributes ["scale"].Value);
				}
				#endif
				
				public override void act (iGUIElement caller)
				{
						foreach (iGUIElement target in targets) {
								target.setScale(scale);
						}
				}
		}
}
