/*
 * Renders a depth-of-field post effect for the camera on this object. Before each frame, a hidden
 * helper camera copies this camera's settings and renders the scene with a replacement depth
 * shader into a full-size texture. After the frame is rendered, the image is blurred in two passes
 * through quarter-size buffers, and a depth-of-field material combines the sharp frame, the
 * blurred copy and the depth texture using FocalDistance and FocalWidth. OnPreRender creates the
 * buffers and helper camera when they are missing. OnRenderImage reads those buffers directly, so
 * it depends on OnPreRender having run first in the same frame.
 */
using UnityEngine;
 
 
[ExecuteInEditMode]
public class DACamEffects : MonoBehaviour
{
    /// <summary>
    /// Used only as a replacement shader for the helper camera, so it has no material of its own.
    /// </summary>
    private Shader RGBDepthShader;
    private Shader blurShader;
    private Material blurMaterial = null;
 
    private Shader depthOfFieldShader;
    private Material depthOfFieldMaterial = null;
 
    private RenderTexture BaseRender = null;
    private RenderTexture RGBDepthTexture = null;
    private RenderTexture OneFourthResA = null;
    private RenderTexture OneFourthResB = null;
    private RenderTexture finalTexture = null;
 
    /// <summary>
    /// Hidden, not saved with the scene, and kept disabled so it renders only when RenderWithShader
    /// is called.
    /// </summary>
    private Camera depthCamera = null;
 
    public float FocalDistance= 0f;
    public float FocalWidth= 0f;
 
 
	void Start ()
    {
        RGBDepthShader = Shader.Find("Custom/RGBDepth");
        blurShader = Shader.Find("Custom/Blur");
        blurMaterial = new Material(blurShader);
 
        depthOfFieldShader = Shader.Find("Custom/DepthOfField");
        depthOfFieldMaterial = new Material(depthOfFieldShader);
    } 
     
    /// <summary>
    /// Needs a Camera on this object to parent to. Parenting makes the helper follow this camera's
    /// transform.
    /// </summary>
    void CreateDepthCamera()
    {
        if (this.GetComponent<Camera>() == null)
        {
            Debug.LogError("camera is null!");
            return;
        }
        if (depthCamera == null)
        {
            GameObject go = new GameObject("depthCamera");
            depthCamera = go.AddComponent<Camera>();
            depthCamera.hideFlags = HideFlags.HideAndDontSave;
            depthCamera.GetComponent<Transform>().parent = this.GetComponent<Camera>().transform;
            depthCamera.enabled = false;
        }
    }
 
    void DestroyDepthCamera()
    {
        if (depthCamera)
        {
            DestroyImmediate(depthCamera.gameObject);
            depthCamera = null;
        }
    }
 
    /// <summary>
    /// Creates only the buffers that are missing, and reads the screen size at that moment. Buffers
    /// keep their size until DestroyBuffers releases them. At 1920x1080, the quarter buffers are
    /// 480x270.
    /// </summary>
    void CreateBuffers()
    {
        if (!OneFourthResA)
        {
            OneFourthResA = new RenderTexture(Screen.width / 4, Screen.height / 4, 0, RenderTextureFormat.RGB565);
            OneFourthResA.hideFlags = HideFlags.DontSave;
        }
 
        if (!OneFourthResB)
        {
            OneFourthResB = new RenderTexture(Screen.width / 4, Screen.height / 4, 0, RenderTextureFormat.RGB565);
            OneFourthResB.hideFlags = HideFlags.DontSave;
        }
 
        if (!RGBDepthTexture)
        {
            // Has a 16-bit depth buffer because a camera renders into it. The blur targets do not
            // need one.
            RGBDepthTexture = new RenderTexture(Screen.width, Screen.height, 16, RenderTextureFormat.RGB565);
            RGBDepthTexture.hideFlags = HideFlags.DontSave;
        }
 
        if (!finalTexture)
        {
            finalTexture = new RenderTexture(Screen.width, Screen.height, 0, RenderTextureFormat.ARGB32);
            finalTexture.hideFlags = HideFlags.DontSave;
        }
    }
 
    void DestroyBuffers()
    {
        if (OneFourthResA)
        {
            DestroyImmediate(OneFourthResA);
            OneFourthResA = null;
        }
 
        if (OneFourthResB)
        {
            DestroyImmediate(OneFourthResB);
            OneFourthResB = null;
        }
 
        if (RGBDepthTexture)
        {
            DestroyImmediate(RGBDepthTexture);
            RGBDepthTexture = null;
        }
 
        if (finalTexture)
        {
            DestroyImmediate(finalTexture);
            finalTexture = null;
        }
 
    }
 
    /// <summary>
    /// Disabling frees only the textures, and OnPreRender recreates them. Destroying also removes
    /// the helper camera.
    /// </summary>
    public void OnDisable()
    {
        DestroyBuffers();
    }
 
    public void OnDestroy()
    {
        DestroyBuffers();
        DestroyDepthCamera();
    }
 
    void OnPreRender()
    {
        CreateBuffers();
        CreateDepthCamera();
        // Copied every frame so the depth render matches this camera's position, projection and
        // clip planes.
        depthCamera.CopyFrom(this.GetComponent<Camera>());
 
        //draw RGBADepth
        RenderTexture oldRT = depthCamera.targetTexture;
        // Saves the current targets and restores them after the depth render, so the main camera's
        // own render is not redirected into the depth texture.
        RenderTexture oldAR = RenderTexture.active;
        depthCamera.targetTexture = RGBDepthTexture;
        RenderTexture.active = RGBDepthTexture;
        // An empty replacement tag draws every object with the depth shader.
        depthCamera.RenderWithShader(RGBDepthShader, string.Empty);
        depthCamera.targetTexture = oldRT;
        RenderTexture.active = oldAR;
    }
 
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        //GaussianBlur
        blurMaterial.SetFloat("_TexelWidth", 1f / OneFourthResA.width);
        blurMaterial.SetFloat("_TexelHeight", 1f / OneFourthResA.height);
 
        blurMaterial.SetTexture("_MainTex", source);
        // Pass 0 reads the full-size frame into buffer A, and pass 1 reads A into B. B holds the
        // blurred image used below.
        Graphics.Blit(source, OneFourthResA, blurMaterial, 0);
        blurMaterial.SetTexture("_MainTex", OneFourthResA);
        Graphics.Blit(OneFourthResA, OneFourthResB, blurMaterial, 1);
 
        //DepthOfField
        depthOfFieldMaterial.SetTexture("_MainTex", source);
        depthOfFieldMaterial.SetTexture("_Depth", RGBDepthTexture);
        depthOfFieldMaterial.SetTexture("_OneFourthRes", OneFourthResB);
        depthOfFieldMaterial.SetFloat("_FocalDistance", FocalDistance);
        depthOfFieldMaterial.SetFloat("_FocalWidth", FocalWidth);
         
        // The effect is written to finalTexture first and then copied to the destination.
        Graphics.Blit(source, finalTexture, depthOfFieldMaterial, 0);
        Graphics.Blit(finalTexture, destination);
    }
 
}
