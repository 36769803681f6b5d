using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace iGUI
{
		public class iGUIRotateAction : iGUIAction
		{
				public float rotation;
		
				public iGUIRotateAction ()
				{
				}

				#if UNITY_EDITOR
				public override void initFromXmlNode (XmlNode node, Dictionary<string, iGUIElement> iGUIElementTable)
				{
						base.initFromXmlNode (node, iGUIElementTable);
						rotation = Misc.parseFloatAttribute(node.Attributes ["rotation"].Value);
				}
				#endif
				
				public override void act (iGUIElement caller)
				{
						foreach (iGUIElement target in targets) {
								target.rotation = rotation;
						}
				}
		}
}
