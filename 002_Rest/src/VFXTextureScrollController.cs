/*  This script is added to a gameObject with a texture. 
 *  
 *  Usage:
 *  textureName is the name of the texture in the shader
 *  speedX is how fast the texture will be scrolling horizontically
 *  speedY is how fast the texture will be scrolling vertically
 *  
 * 
 */

using UnityEngine;

public class VFXTextureScrollController : MonoBehaviour 
{
    public bool scrollX = false;
    public bool scrollY = false;
    public float speedX = 3.0f;
    public float speedY = 3.0f;
    public string materialName;
    public string textureName = string.Empty;
    float _offsetX = 0;
    float _offsetY = 0;
    Material _scrollMat;

	void Start () 
    {
        // GetComponent fails if there is no Renderer, and the materials array has a copy of each
        // material for this renderer.
        if( gameObject.GetComponent<Renderer>().materials != null )
        {
            foreach( Material mat in gameObject.GetComponent<Renderer>().materials )
            {
                // An empty materialName is contained in every name, so the first material is
                // picked.
                if( mat.name.Contains( materialName ) || mat.name == materialName )
                {
                    _scrollMat = mat;
                    break;
                }
            }
        }
        else
        {
            Debug.LogError( "[VFXTextureScrollController] The object doesn't have any materials." );
        }


	}
	
	void Update () 
    {
	    if(scrollX)
        {
            // The offset comes from absolute time, not an accumulated value, so changing speed at
            // runtime jumps the texture.
            _offsetX = Time.time * speedX;
        }
        if(scrollY)
        {
            _offsetY = Time.time * speedY;
        }

        if(_scrollMat != null)
        {
            // With an empty textureName the offset is not applied to the main texture the way the
            // "_MainTex" name would.
            _scrollMat.SetTextureOffset( textureName, new Vector2(_offsetX, _offsetY) );
        }
	}
}
