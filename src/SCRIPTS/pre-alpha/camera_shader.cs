/*
 * Runs the rendered camera image through material as a full-screen pass, in edit mode too. It does
 * nothing while no material is assigned.
 */
using UnityEngine;

[ExecuteInEditMode]
public class camera_shader : MonoBehaviour {

	public Material material;

	// Use this for initialization
	void Start () {
		
	}
    
    public void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
		if ( material == null )
        {
            
            return;
        
        }

        material.SetTexture("_MainTex",source);
        Graphics.Blit(source, destination , material );
    }
}
