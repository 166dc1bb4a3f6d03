/*
 * Holds the three audio sources behind the static _instance set in Awake; Stop_AllSounds stops all
 * three.
 */
using UnityEngine;

public class Sound_Manager : MonoBehaviour {

	public static Sound_Manager _instance;

	public AudioSource Sound_PlayBG, Sound_Surface, Sound_UnderWater;

	void Awake () {
		_instance = this;
	}

	public void Stop_AllSounds () {
		Sound_PlayBG.Stop ();
		Sound_Surface.Stop ();
		Sound_UnderWater.Stop ();
	}
}
