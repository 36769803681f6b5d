using UnityEngine;
using System.Collections.Generic;
using System.Xml;

namespace iGUI
{
		public class iGUIPlaySoundAction : iGUIAction
		{		
				public AudioClip clip;

				public iGUIPlaySoundAction ()
				{
				}
				
				#if UNITY_EDITOR
				public override void initFromXmlNode (XmlNode node, Dictionary<string, iGUIElement> iGUIElementTable)
				{
						base.initFromXmlNode (node, iGUIElementTable);
				}
				#endif

				public override void init (iGUIElement caller)
				{
						base.init (caller);

						if (caller.gameObject.GetComponent<AudioSource> () == null) {
								caller.gameObject.AddComponent<AudioSource> ();
								caller.gameObject.GetComponent<AudioSource> ().playOnAwake = false;
								caller.gameObject.GetComponent<AudioSource> ().clip = clip;
						}
				}

				public override void act (iGUIElement caller)
				{
						caller.gameObject.GetComponent<AudioSource> ().clip = clip;
						caller.gameObject.GetComponent<AudioSource> ().Play ();
				}
		}
}
