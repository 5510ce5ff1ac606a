/*
 * Turns on this object's particle emitter and plays its audio, then stops both two seconds later;
 * a static instance, set by Start, lets other scripts trigger it.
 */
using UnityEngine;

public class EmitShineParticles : MonoBehaviour {

	private static EmitShineParticles instance;
	public static EmitShineParticles Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<EmitShineParticles>();
			}
			return instance;
		}
		set
		{
			instance = value;
		}
	}

	// Use this for initialization
	void Start () {
		instance = this;
	}

	public void EmitTheParticles()
	{
		GetComponent<ParticleEmitter>().emit = true;
		GetComponent<AudioSource>().Play();
		// This delayed call is the only thing that turns emission off again.
		Invoke("StopEmittingParticles",2f);
	}

	void StopEmittingParticles()
	{
		GetComponent<AudioSource>().Stop();
		GetComponent<ParticleEmitter>().emit = false;
	}
}
