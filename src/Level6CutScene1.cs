/*
 * Runs the level 6 opening camera shot: it enables the scene camera and hides the player UI. After
 * 1.5 s it hides both controllers and plays a clip through the shared audio manager. Two seconds
 * later it fades to the bike controller and then turns the camera off.
 */
using UnityEngine;
using System.Collections;

public class Level6CutScene1 : MonoBehaviour {

	public GameObject _camera;
	public AudioClip clip;

	void Start () {
		_camera.SetActive(true);
		StartCoroutine ("_OnCutSceneLevel6");
		LevelHandler._Instance.OnHideUI();
	}

	IEnumerator _OnCutSceneLevel6()
	{
		yield return new WaitForSeconds (1.5f);
		LevelHandler._Instance._OnHideController ();
		AudioManager._Instance._PlayClip (clip);
		yield return new WaitForSeconds (2f);
		LevelHandler._Instance._OnControllerSwitch (1);
		yield return new WaitForSeconds (1.8f);
		_camera.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
