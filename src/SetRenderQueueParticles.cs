/*
 * Gives this object's renderer, or its particle system's renderer, its own copy of the shared
 * material with the chosen render queue, and frees that copy on destroy.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetRenderQueueParticles : MonoBehaviour
{
	public int renderQueue = 0;

	Material mMat;
	
	Renderer ren;

	void Start ()
	{
		ren = GetComponent<Renderer>();
		if (ren == null) {
			ParticleSystem ps = GetComponent<ParticleSystem>();
			if (ps != null)
				ren = ps.GetComponent<Renderer>();
		}
		
		if (ren != null) {
			mMat = new Material(ren.sharedMaterial);
			mMat.renderQueue = renderQueue;
			ren.material = mMat;
		}
	}

	void OnDestroy()
	{
		if (mMat != null)
		{
			// Destroy is not allowed outside play mode, so edit-mode runs need DestroyImmediate.
			if (Application.isPlaying)
				Destroy(mMat);
			else
				DestroyImmediate(mMat);
		}
	}
}
