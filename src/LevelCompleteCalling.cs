/*
 * Ends a level when the bike or the player enters this trigger: freezes the bike's physics, hides
 * the player UI and fades to black over 2 s. It then shows the UI again and asks the gameplay
 * controller to show its rating step.
 */
using UnityEngine;
using System.Collections;

public class LevelCompleteCalling : MonoBehaviour {
	public void OnTriggerEnter(Collider col)
	{
		Debug.Log ("GameObject Enter===="+col.gameObject.tag);
		if(col.gameObject.tag =="Bike" || col.gameObject.tag == "Player")
		{
			// A kinematic rigidbody is no longer moved by physics, so the bike stops where it is.
			LevelHandler._Instance._Bike.GetComponent<Rigidbody> ().isKinematic = true;
			StartCoroutine ("_callingComplete");
			Debug.Log ("Collide with Bike..");
		}
	}

	IEnumerator _callingComplete()
	{
		yield return new WaitForSeconds (0.5f);

		LevelHandler._Instance._playerUI.SetActive (false);
		yield return new WaitForSeconds (1f);
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1f, 2f);
		yield return new WaitForSeconds (1.7f);
		LevelHandler._Instance._playerUI.SetActive (true);
		iTween.CameraFadeDestroy ();
		GamePlayController.Instance.OnRateShown ();

	}
}
