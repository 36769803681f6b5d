using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace iGUI
{
		public class iGUIColorAnimation : iGUITweenActionBase
		{		
				public Color from = Color.white;
				public Color to = Color.black;
				
				public bool isDynamic = false;

				public bool toggle = false;

				#if UNITY_EDITOR
				public override void initFromXmlNode (XmlNode node, Dictionary<string, iGUIElement> iGUIElementTable)
				{
						base.initFromXmlNode (node, iGUIElementTable);
						from = Misc.parseColorAttribute(node.Attributes ["from"].Value);
						to = Misc.parseColorAttribute(node.Attributes ["to"].Value);
						isDynamic = Misc.parseBoolAttribute(node.Attributes ["isDynamic"].Value);
						toggle = Misc.parseBoolAttribute(node.Attributes ["toggle"].Value);
				}
				#endif

				public override void act (iGUIElement target, Hashtable ht)
				{
						if (isDynamic) {
								init (target);
						}

						target.setColor (from);

						ht.Add ("from", from);
						ht.Add ("to", to);
						ht.Add ("onUpdate", "setColor");
						iTweeniGUI.ValueTo (target.gameObject, ht);

						if (toggle) {
								Color temp = from;
								from = to;
								to = temp;
						}
				}
		}
}
