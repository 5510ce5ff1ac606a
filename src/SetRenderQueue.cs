/*
 * Copies the renderer's material texture onto the UI texture at start, and again whenever
 * AssignTattooTexture runs.
 */
using UnityEngine;

public class SetRenderQueue : MonoBehaviour {

	public UITexture tattooTexture;
	public Renderer ren;

	// Use this for initialization
	void Start () 
	{
		tattooTexture.mainTexture = ren.material.mainTexture;

	}

	void AssignTattooTexture () 
	{
		tattooTexture.mainTexture = ren.material.mainTexture;
	}
}
