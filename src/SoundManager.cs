/*
 * Plays the click and machine sounds on two AudioSources, which must be assigned before any call.
 * The machine source is set to loop each time it starts.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{
	public AudioSource buttonClickSource;
	public AudioSource machineSource;

	public void PlayButtonClickSound()
	{
		buttonClickSource.Play();
	}

	/// <summary>
	/// The machine sound loops until StopInGameLoop.
	/// </summary>
	public void PlayMachineSound()
	{
		machineSource.loop = true;
		machineSource.Play();
	}

	public void StopInGameLoop()
	{
		machineSource.Stop();
	}
}
