using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace iGUI
{
		public class iGUIRotateAnimation : iGUITweenActionBase
		{
				public float from = 0;
				public float to = 360;
		
				public bool toggle = false;

				#if UNITY_EDITOR
				public override void initFromXmlNode (XmlNode node, Dictionary<string, iGUIElement> iGUIElementTable)
				{
						base.initFromXmlNode (node, iGUIElementTable);
						from = Misc.parseFloatAttribute(node.Attributes ["from"].Value);
						to = Misc.parseFloatAttribute(node.Attributes ["to"].Value);
						toggle = Misc.parseBoolAttribute(node.Attributes ["toggle"].Value);
				}
				#endif
				
				public override void act (iGUIElement target, Hashtable ht)
				{
						target.setRotation (from);
			
						ht.Add ("from", from);
						ht.Add ("to", to);
						ht.Add ("onUpdate", "setRotation");
						iTweeniGUI.ValueTo (target.gameObject, ht);
						
						if (toggle) {
								float temp = from;
								from = to;
								to = temp;
						}
				}
		}
}
