/*
 * When an object tagged Player enters the trigger, this plays the clip if an AudioSource is
 * present, disables the BoxCollider so it fires once, and hides the first child.
 */
using UnityEngine;

public class CollectIdem : MonoBehaviour {
	public AudioClip clip;
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag.Equals("Player")) {
			if (gameObject.GetComponent<AudioSource> ()) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (clip);
			}
			if (gameObject.GetComponent<BoxCollider> ()) {
				gameObject.GetComponent<BoxCollider> ().enabled = false;
			}
			if(gameObject.transform.GetChild(0)){
				gameObject.transform.GetChild (0).gameObject.SetActive (false);
			}
         
		}
	}
}
