/*
 * Plays the impact clip at half volume on each "Smash" notification, but only while
 * EstadoJuego.onSound is set.
 */
using UnityEngine;

public class SoundSmash : MonoBehaviour {

	public AudioClip impact;

	AudioSource audio;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "Smash");
		audio = GetComponent<AudioSource> ();
	}

	void Smash(){
		if (EstadoJuego.onSound) {
			audio.PlayOneShot (impact,0.5f);
		}
	}



}
