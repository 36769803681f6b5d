/*
 * Describes one scaling rule that applies only when the running platform matches device and a
 * chosen screen measure lies within min and max. isValid is the entry point and joins the two
 * private tests with a logical and.
 */
using UnityEngine;
using System;

namespace iGUI
{
    [Serializable]
    public class ScreenScaleCondition{
        public string name = "New Scale Rule";
        public iGUIDevice device;
        public iGUIResolutionCondition resolutionCondition;
        public float min;
        public float max;
        public float dpiScale = 1;
        public ScreenScaleCondition(){
            
        }
        
        public bool isValid(){
            return isDeviceValid() && isResolutionValid();
        }
        
        private bool isDeviceValid(){
            // Editor matches on Application.isEditor whatever the build target, and Web on
            // Application.isWebPlayer; a device value without a case here passes.
            switch(device){
            case iGUIDevice.iOS:
                return Application.platform == RuntimePlatform.IPhonePlayer;
            case iGUIDevice.AllMobile:
                return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
            case iGUIDevice.AllStandalone:
                // Standalone covers the macOS, Windows and Linux players, but not the editor.
                return Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer;
            case iGUIDevice.Android:
                return Application.platform == RuntimePlatform.Android;
            case iGUIDevice.Any:
                return true;
            case iGUIDevice.Editor:
                return Application.isEditor;
            case iGUIDevice.Mac:
                return Application.platform == RuntimePlatform.OSXPlayer;
            case iGUIDevice.PC:
                return Application.platform == RuntimePlatform.WindowsPlayer;
            case iGUIDevice.Web:
                return Application.isWebPlayer;
            }
            return true;
        }
        
        private bool isResolutionValid(){
            // Bounds are inclusive: with min 320 and max 480, a width of exactly 480 passes. Dpi
            // reads iGUIRoot.dpi, and any other condition value passes.
            switch(resolutionCondition){
            case iGUIResolutionCondition.Width:
                return Screen.width >= min && Screen.width <= max;
            case iGUIResolutionCondition.Height:
                return Screen.height >= min && Screen.height <= max;
            case iGUIResolutionCondition.Dpi:
                return iGUIRoot.dpi >= min && iGUIRoot.dpi <= max;
            }
            return true;
        }
    }
}
