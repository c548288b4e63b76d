using UnityEngine;

public class SplashScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Resets time scale, then loads build index 1 after one second.
		Time.timeScale = 1.0f;
		Invoke("OnLoadLevelNext",1.0f);

	}
	void OnLoadLevelNext()
	{
		Application.LoadLevel(1);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
