/*
 * Plays a random clip from the array as a one-shot on every collision; the integer Random.Range
 * never returns the array length.
 */
using UnityEngine;

public class PlaySoundOnCollision : MonoBehaviour {

	AudioSource _AudioSource;
	public AudioClip[] _AudioToPlay;

	// Use this for initialization
	void Awake () {
		_AudioSource = GetComponent<AudioSource>();

	}

	void OnCollisionEnter (Collision collision) {

		_AudioSource.PlayOneShot(_AudioToPlay[Random.Range(0, _AudioToPlay.Length)]);

	}
}
