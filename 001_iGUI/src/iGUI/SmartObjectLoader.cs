/*
 * Caches prefabs by name. A lookup first tries the cache under the name, under the name plus
 * "Prefab", and under the name without a trailing "Prefab". On a miss it loads
 * "SmartObjects/<name>Prefab" from Resources, falling back to the bare name. A hit is cached under
 * the name with any "Prefab" suffix removed, so both spellings find it later. A failed load is
 * logged and returns null without caching, so each later call tries the load again.
 */
using UnityEngine;
using System.Collections.Generic;
namespace iGUI
{
    public class SmartObjectLoader{
        private static Dictionary<string,GameObject> smartObjects = new Dictionary<string, GameObject>();
        public static GameObject getSmartObject( string name){
            if(smartObjects.ContainsKey(name)){
                return smartObjects[name];
            }else if(smartObjects.ContainsKey(name+"Prefab")){
                return smartObjects[name+"Prefab"];
            }else if(name.EndsWith("Prefab") && smartObjects.ContainsKey(name.Substring(0, name.Length-6))){
                return smartObjects[name.Substring(0, name.Length-6)];
            }
            GameObject tempObject = Resources.Load("SmartObjects/"+name+"Prefab") as GameObject;
            if(tempObject == null)
                tempObject = Resources.Load("SmartObjects/"+name) as GameObject;
            if(tempObject != null){
                if(name.EndsWith("Prefab")){
                    name = name.Substring(0, name.Length-6);
                }
                smartObjects.Add(name, tempObject);
            }else{
                Debug.LogError( "Prefab with name "+name+"Prefab cannot be found in iGUI/Resources/SmartObjects folder. Probably a prefab isn't generated for runtime.");
            }
            return tempObject;
        }
    }
}
