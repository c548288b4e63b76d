/*
 * Plays the first level's opening scene. On start it lowers the background music and hides the
 * button. After 1.2 s it strips the UI, plays a voice clip and shows a pulsing button. Clicking
 * the button starts goodbye animations and two more clips, then a timed teardown that returns
 * on-foot control, hides three children, restores the music volume and deactivates this object.
 */
using UnityEngine;
using System.Collections;

public class Level1CutScene : MonoBehaviour {

	public GameObject girl;
	public GameObject policeman;

	public GameObject _button;

	public AudioClip[] clip;
	AudioSource audioSource;

	void Awake() {

	}


	void Start () {
		if(AudioManager._Instance.adSource [1])
		{
			AudioManager._Instance.adSource [1].volume = 0.1f;
		}
		audioSource = GetComponent<AudioSource> ();

		if(_button){
			_button.gameObject.SetActive (false);
		}
		// hideUI runs 1.2 s after Start, so the button stays hidden until then and the voice clip
		// follows at 1.7 s.
		Invoke ("hideUI",1.2f);

	}

	void _momSound()
	{
		audioSource.PlayOneShot(clip [0]);

	}
	void hideUI()
	{
		LevelHandler._Instance.OnRemoveUI();
		Invoke ("_momSound",0.5f);
		if(_button){
			_button.gameObject.SetActive (true);
		}
		// Scaling by 1.1 with ping-pong looping makes the button pulse repeatedly until it is
		// clicked and deactivated.
		iTween.ScaleBy(_button,iTween.Hash("x", 1.1, "y", 1.1, "z", 1.1 ,"easeType", "easeInOutExpo", "loopType", "pingPong","delay",0.05));
	
	}

	public void OnButtinClick()
	{
		_button.SetActive (false);
		girl.GetComponent<Animator>().SetBool("sayGoodBye",true);
		policeman.GetComponent<Animator>().SetBool("sayGoodBye",true);
		StartCoroutine ("BabySound");
	}

	IEnumerator BabySound()
	{

		// Timeline after the click: clip 1 at 1.2 s, clip 2 at 2.2 s, teardown starting at 5.2 s.
		yield return new WaitForSeconds (1.2f);
		audioSource.PlayOneShot(clip [1]);

		yield return new WaitForSeconds (1f);
		audioSource.PlayOneShot(clip [2]);

		yield return new WaitForSeconds (3f);
		StartCoroutine (HideCutScene ());
	}

	IEnumerator HideCutScene()
	{
		yield return new WaitForSeconds (1f);
	
		// Value 0 fades the camera and hands control back to the on-foot player 1.8 s later.
		LevelHandler._Instance._OnControllerSwitch (0);
		yield return new WaitForSeconds (0.7f);
		// Children 1 to 3 are hidden while child 0 stays, so this object needs at least four
		// children.
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).gameObject.SetActive (false);
		transform.GetChild (3).gameObject.SetActive (false);
		yield return new WaitForSeconds (1f);
		if(AudioManager._Instance.adSource [1])
		{
			AudioManager._Instance.adSource [1].volume = 0.4f;
		}
		yield return new WaitForSeconds (0.2f);
		gameObject.SetActive (false);
	}


}
