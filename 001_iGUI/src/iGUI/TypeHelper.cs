/*
 * Resolves a type name by checking each loaded assembly for the name as given, then prefixed with
 * UnityEngine, UnityEditor, iGUI and iGUIEditor. The first assembly with any match wins, so
 * assembly order decides clashes.
 */
using UnityEngine;
using System;

namespace iGUI
{
    public class TypeHelper{
        public static Type findType(string typeName){
            foreach(var assembly in AppDomain.CurrentDomain.GetAssemblies()){
                try{
                    Type type = assembly.GetType(typeName);
                    if(type == null){
                        type = assembly.GetType("UnityEngine."+typeName);
                    }
                    if(type == null){
                        type = assembly.GetType("UnityEditor."+typeName);
                    }
                    if(type == null){
                        type = assembly.GetType("iGUI."+typeName);
                    }
                    if(type == null){
                        type = assembly.GetType("iGUIEditor."+typeName);
                    }
                    if(type!=null){
                        return type;
                    }
                }catch{}
            }
            // Reached only when no assembly matched; an assembly whose lookup throws is skipped.
            return null;
        }
    }
}
