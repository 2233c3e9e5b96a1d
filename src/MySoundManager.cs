using UnityEngine;

public class MySoundManager : MonoBehaviour {
	
	public AudioClip SoundClick; //Set in the inspector
	
	public void PlaySoundClick()
	{
		// Needs an AudioSource on the same object, or this throws.
		GetComponent<AudioSource>().PlayOneShot(SoundClick);
	}
}
