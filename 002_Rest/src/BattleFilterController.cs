/*
 * Fades the material of the assigned MeshRenderer toward a dark translucent red while EnableFilter
 * is set, and back toward clear otherwise. Start fetches the material once, and Update eases its
 * color each frame.
 */
using UnityEngine;

public class BattleFilterController : MonoBehaviour {
    private Material _filterMaterial = null;
    public MeshRenderer Mesh_Renderer = null;

    private Color _lensColor = new Color(0.1f,0.0f,0.0f, 0.8f);
    private Color _clearColor = Color.clear;
    
    private float _fadeRate = 5.0f;

    public bool EnableFilter;
   
	// Use this for initialization
	void Start () {
        if( Mesh_Renderer != null) {
            _filterMaterial = Mesh_Renderer.material;         
        }
	}
	
	// Update is called once per frame
	void Update () {
        if(_filterMaterial != null) { 
            if( EnableFilter) {
                // Lerp moves 5×deltaTime of the remaining gap, so at 60 fps about 8% per frame;
                // the color only approaches the target.
                _filterMaterial.color = Color.Lerp(_filterMaterial.color, _lensColor, Time.deltaTime * _fadeRate);
            }else {
                _filterMaterial.color = Color.Lerp(_filterMaterial.color, _clearColor, Time.deltaTime * _fadeRate);
            }
        }
	}
}
