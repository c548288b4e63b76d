/*
 * When an object tagged Player enters this trigger, the screen fades to black. Then the
 * controllers are hidden, and the police character and scene camera appear with a clip. After 7 s
 * they are hidden again and on-foot control returns.
 */
using UnityEngine;
using System.Collections;

public class Level6CutScene2 : MonoBehaviour {

	public GameObject _camera;
	public GameObject _policeMan;
	public AudioClip clip;
	AudioSource _AS;

	void Start () {
		_AS = GetComponent<AudioSource> ();
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag.Equals ("Player")) {
			StartCoroutine ("_OnCutSceneLevel6_1");
		}
	}

	IEnumerator _OnCutSceneLevel6_1()
	{
		yield return new WaitForSeconds (0.5f);
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1f, 1f);
		yield return new WaitForSeconds (1.1f);
		LevelHandler._Instance._OnHideController ();
		_AS.PlayOneShot (clip);
		_policeMan.SetActive (true);
		_camera.SetActive (true);
		// The overlay is removed right after the swap, so the new camera appears at once without
		// fading back in.
		iTween.CameraFadeDestroy ();
		yield return new WaitForSeconds (7f);
		_policeMan.SetActive (false);
		LevelHandler._Instance._OnPlayerControl ();
		_camera.SetActive (false);
	}

	void Update () {
	
	}

}
