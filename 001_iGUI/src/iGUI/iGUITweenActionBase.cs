/*
 * Base for tween actions. init falls back to the caller as the only target and prepares the
 * onComplete actions. act builds a shared iTween parameter table for each target and hands it to
 * the subclass overload, which adds from, to and onUpdate and starts the tween. Tweens report back
 * by sending "completed" to the caller's GameObject with this action as parameter.
 */
using System.Collections;
using UnityEngine;

namespace iGUI
{	
		public abstract class iGUITweenActionBase:iGUIAction
		{
				public float time = 1f;
				public iTweeniGUI.EaseType easeType = iTweeniGUI.EaseType.linear;
				public iTweeniGUI.LoopType loopType;

				public iGUIAction[] onComplete = new iGUIAction[]{};
				public bool completeOnInterrupt = true;

				protected Hashtable ht;

				private bool readyToExecute;
				
				protected iGUITweenActionBase ()
				{
				}
				
				public override void init (iGUIElement caller)
				{
						base.init (caller);

						// Outside play mode the target fallback and onComplete preparation are
						// skipped.
						if (!Application.isPlaying) {
								return;
						}
						
						if (targets.Length == 0) {
								targets = new iGUIElement[1];
								targets [0] = caller;
						}

						caller.initActions (onComplete);
				}
				
				public override void act (iGUIElement caller)
				{
						readyToExecute = true;

						// Punch is swapped for elastic easing, and the change stays in the field.
						if (easeType == iTweeniGUI.EaseType.punch) {
								easeType = iTweeniGUI.EaseType.easeInOutElastic;
						}
						
						foreach (iGUIElement target in targets) {
								// Each target needs a fresh table, since subclasses Add the same
								// keys and Hashtable.Add throws on a duplicate key.
								ht = new Hashtable ();
								ht.Add ("time", time);
								// This keeps tweens running while iGUIPauseAction holds timeScale
								// at 0.
								ht.Add ("ignoretimescale", true);
								ht.Add ("easetype", easeType);
								ht.Add ("looptype", loopType);
								ht.Add ("oncomplete", "completed");
								ht.Add ("oncompletetarget", caller.gameObject);
								ht.Add ("oncompleteparams", this);
								if (completeOnInterrupt) {
										ht.Add ("ondestroy", "completed");
										ht.Add ("ondestroytarget", caller.gameObject);
										ht.Add ("ondestroyparams", this);
								}						
								act (target, ht);
						}
				}

				public abstract void act (iGUIElement target, Hashtable ht);

				public virtual void tweenComplete ()
				{
				}

				public void completed ()
				{
						// Only the first callback after an act runs, so several targets or a
						// destroy after completion do not repeat onComplete.
						if (readyToExecute) {
								tweenComplete ();
								caller.executeActions (onComplete);
								readyToExecute = false;
						}
				}
		}
}
