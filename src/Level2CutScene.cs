/*
 * Runs the second level's scripted scene entirely from Start. It lowers the background music and
 * plays two clips with a short salute between them. It then fades to the bike controller, hides
 * both characters, restores the music volume and deactivates itself. clip needs at least two
 * entries and the object an AudioSource.
 */
using UnityEngine;
using System.Collections;

public class Level2CutScene : MonoBehaviour {

	public GameObject officer;
	public GameObject policeman;

	public AudioClip[] clip;
	AudioSource audioSource;

	void Start () {

		if(AudioManager._Instance.adSource [1])
		{
			AudioManager._Instance.adSource [1].volume = 0.1f;
		}
		audioSource = GetComponent<AudioSource> ();
		StartCoroutine ("_playAudio");
	}

	void hideUI()
	{
		
	}

	IEnumerator _playAudio()
	{
		yield return new WaitForSeconds (0.9f);
		audioSource.PlayOneShot(clip [0]);
		yield return new WaitForSeconds (6f);

		// Timeline: clip 0 at 0.9 s, clip 1 and the salute at 6.9 s, switch at 8.9 s, characters
		// hidden at 9.9 s.
		policeman.GetComponent<Animator>().SetBool("IsSalute",true);
		audioSource.PlayOneShot(clip [1]);
		yield return new WaitForSeconds(0.5f);
		policeman.GetComponent<Animator>().SetBool("IsSalute",false);
		yield return new WaitForSeconds (1f);

		// Value 1 fades the camera and switches to the bike controller 1.8 s later.
		LevelHandler._Instance._OnControllerSwitch (1);
		yield return new WaitForSeconds (1f);

		policeman.SetActive (false);
		officer.SetActive (false);
		if(AudioManager._Instance.adSource [1])
		{
			AudioManager._Instance.adSource [1].volume = 0.4f;
		}
		yield return new WaitForSeconds (0.5f);
		gameObject.SetActive (false);
		yield return new WaitForSeconds (0.2f);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
