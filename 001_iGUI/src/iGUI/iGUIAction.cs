/*
 * Base for element behaviours that run act after delay seconds. startActRoutine is the entry
 * point: in play mode it waits on a coroutine, and in edit mode it acts at once, ignoring the
 * delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace iGUI
{
    [RequireComponent(typeof(iGUIElement))]
    public abstract class iGUIAction : MonoBehaviour{
        public float delay = 0;
        public iGUIElement[] targets = new iGUIElement[0];
        [HideInInspector]
        public iGUIElement caller;
        public virtual void init( iGUIElement caller ){
            this.caller = caller;
        }
        
        private IEnumerator actRoutine( iGUIElement caller){
            // Uses real time since startup, so the wait ignores Time.timeScale and still runs out
            // while the game is paused.
            float timer = Time.realtimeSinceStartup + delay;
            while(Time.realtimeSinceStartup < timer){
                yield return null;
            }
            
            act(caller);
        }
        
        public void startActRoutine(iGUIElement caller){
            if(Application.isPlaying){
                // On an inactive object the action is skipped entirely; no run is deferred.
                if(gameObject.activeInHierarchy){
                    StartCoroutine(actRoutine(caller));
                }
            }else{
                act (caller);
            }
        }
        
        public abstract void act( iGUIElement caller );

        public void refresh( iGUIElement caller ){
            init(caller);
        }
    }
}
