/*
 * Element drawn as a GUI.Box with its label. onCreate supplies a blank style, which refreshStyle
 * fills with image as the normal-state background.
 */
using UnityEngine;

namespace iGUI
{
    public class iGUIBox : iGUIElement {
        public Texture2D image;
        public GUIStyle style;
        public override void onCreate (){
            base.onCreate ();
            style = new GUIStyle();
        }
        public override void refreshStyle(){
            style.normal.background = image;
        }
        internal override void draw(){
            beforeDraw();
            GUI.Box(rect, label,style);
            base.draw ();
        }
    }
    
    
}
