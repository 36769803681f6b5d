using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace iGUI
{
		public class iGUIScaleAnimation : iGUITweenActionBase
		{
				public Vector2 from = Vector2.zero;
				public Vector2 to = Vector2.one;

				public bool toggle = false;
				
				#if UNITY_EDITOR
				public override void initFromXmlNode (XmlNode node, Dictionary<string, iGUIElement> iGUIElementTable)
				{
						base.initFromXmlNode (node, iGUIElementTable);
						from = Misc.parseVector2Attribute(node.Attributes ["from"].Value);
						to = Misc.parseVector2Attribute(node.Attributes ["to"].Value);
						toggle = Misc.parseBoolAttribute(node.Attributes ["toggle"].Value);
				}
				#endif
				
				public override void act (iGUIElement target, Hashtable ht)
				{
						target.setScale (from);
			
						ht.Add ("from", from);
						ht.Add ("to", to);
						ht.Add ("onUpdate", "setScale");
						iTweeniGUI.ValueTo (target.gameObject, ht);
						
						if (toggle) {
								Vector2 temp = from;
								from = to;
								to = temp;
						}
				}
		}
}
