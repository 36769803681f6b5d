/*
 * Scales the volume of the AudioSources returned by FindObjectsOfType, driven by the slider or
 * on/off button this action sits on. Start uses reflection to tell whether the sibling iGUIElement
 * is one of four slider types, and if so pushes its value to max. Each act turns the slider
 * position or toggle state into a progress from 0.05 to 1. It then rescales each source relative
 * to the previous progress kept in lastVolume, muting below 0.06. Example: with min 0, max 10 and
 * value 5, progress is 0.5, so a source at 0.8 after lastVolume 1 drops to 0.4.
 */
using UnityEngine;
using System;
using System.Reflection;

namespace iGUI
{
		public class iGUISoundVolumeAction : iGUIAction
		{
				private bool isSlider = false;
				private bool isFloat = false;
				/// <summary>
				/// A value of -100 means act has not run yet; the first act replaces it with
				/// startVolume.
				/// </summary>
				private float lastVolume = -100f;
				/// <summary>
				/// Holds the level in force just before muting, so unmuting can scale volumes back
				/// from it.
				/// </summary>
				private float preMuteVolume = 1f;

				public float startVolume = 1f;

				public iGUISoundVolumeAction ()
				{				
				}

				private void Start ()
				{
						// for the sound volume on/off button
						iGUIElement iGUI = this.gameObject.GetComponent<iGUIElement> ();
						Type type = iGUI.GetType ();
						if (type == typeof(iGUIFloatHorizontalSlider) || type == typeof(iGUIFloatVerticalSlider)
														|| type == typeof(iGUIIntHorizontalSlider) || type == typeof(iGUIIntVerticalSlider)) {
								isSlider = true;
								if (type.Name.Contains ("Float")) { // Is Float
										isFloat = true;
										// Starting the slider at max keeps it in step with a
										// full-volume start.
										type.GetField ("value").SetValue (iGUI, (float)iGUI.GetType ().GetField ("max").GetValue (iGUI));
								} else { // Is Int
										isFloat = false;
										type.GetField ("value").SetValue (iGUI, (int)iGUI.GetType ().GetField ("max").GetValue (iGUI));
								}
						}
				}

				public override void act (iGUIElement caller)
				{
						float progress;
						if (isSlider) {
								if (isFloat) {
										float min = (float)caller.GetType ().GetField ("min").GetValue (caller);
										float max = (float)caller.GetType ().GetField ("max").GetValue (caller);
										float val = (float)caller.GetType ().GetField ("value").GetValue (caller);
										progress = (val - min) / (max - min);
								} else {
										int min = (int)caller.GetType ().GetField ("min").GetValue (caller);
										int max = (int)caller.GetType ().GetField ("max").GetValue (caller);
										int val = (int)caller.GetType ().GetField ("value").GetValue (caller);
										progress = (float)(val - min) / (max - min);
								}
						} else { // Is ON/OFF button
								// The button only reads 0.05 after a mute, so the next press
								// restores full volume.
								if (Mathf.Approximately (lastVolume, 0.05f))
										progress = 1f; // If lastVolume = 0.05 -> toggle on
								else
										progress = 0f; // If lastVolume = 1 -> toggle off
						}

						// This floor is also the value the button branch checks to detect the
						// muted state.
						if (progress < 0.05f) {
								progress = 0.05f;
						}
						if (lastVolume < -99f) {
								lastVolume = startVolume;
						}

						// Muted sources keep their volume, so the pre-mute level is saved for the
						// restore branch.
						if (progress < 0.06f && lastVolume >= 0.06f) {
								preMuteVolume = lastVolume;
						}
						UnityEngine.Object[] audioSources = GameObject.FindObjectsOfType (typeof(AudioSource));
						foreach (AudioSource audioS in audioSources) {
								if (progress < 0.06f) {
										audioS.mute = true;
								} else if (lastVolume < 0.06f) {
										audioS.mute = false;
										// Example: muted from 0.5, a source at 0.4 restored to
										// progress 1 becomes 0.4 / 0.5 * 1 = 0.8.
										audioS.GetComponent<AudioSource> ().volume = audioS.GetComponent<AudioSource> ().volume / preMuteVolume * progress;
								} else {
										audioS.GetComponent<AudioSource> ().volume = audioS.GetComponent<AudioSource> ().volume / lastVolume * progress;
								}
						}
						lastVolume = progress;	
				}
		}
}
