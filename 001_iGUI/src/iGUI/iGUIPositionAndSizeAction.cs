using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using UnityEngine.Assertions;

namespace iGUI
{
		public class iGUIPositionAndSizeAction : iGUIAction
		{
				public float width = 0;
				public float height = 0;
				public float left = 0;
				public float top = 0;

				public iGUIPositionAndSizeAction ()
				{
				}
			
				#if UNITY_EDITOR
				public override void initFromXmlNode (XmlNode node, Dictionary<string, iGUIElement> iGUIElementTable)
				{
						base.initFromXmlNode (node, iGUIElementTable);
						width = Misc.parseFloatAttribute(node.Attributes ["width"].Value);
						height = Misc.parseFloatAttribute(node.Attributes ["height"].Value);
						left = Misc.parseFloatAttribute(node.Attributes ["x"].Value);
						top = Misc.parseFloatAttribute(node.Attributes ["y"].Value);
				}
				#endif
			
				public override void act (iGUIElement caller)
				{
						foreach (iGUIElement target in targets) {
								target.positionAndSize.width = width;
								target.positionAndSize.height = height;
								target.positionAndSize.x = left;
								target.positionAndSize.y = top;
								target.refreshRect ();
						}
				}
		}
}
