/*
 * Per-scene controller reached through the static _Instance. On Awake it reads the saved level,
 * activates only that level object and places the player and bike at its spawn points. Cut scenes
 * and triggers then call it to swap between the on-foot set (player, camera, UI) and the bike set
 * (bike, rider, camera, UI). They usually go through _OnControllerSwitch, which fades, swaps at
 * 1.8 s and removes the fade at 2 s. _level, _pSP and _hSP share the same zero-based level index.
 */
using UnityEngine;
using Invector.CharacterController;

public class LevelHandler : MonoBehaviour {

	[System.Serializable]
	public class OnRealoadGame : UnityEngine.Events.UnityEvent {
	}

	[HideInInspector]
	public OnRealoadGame OnReloadGame = new OnRealoadGame();

	public GameObject _player;
	public GameObject _playerCamera;
	public GameObject _playerUI;
	public GameObject _playerExtraUIElemnet;
	public GameObject _Bike;
	public GameObject _BikeMan;
	public GameObject _BikeUI;
	public GameObject _BikeCamera;

	public GameObject[] _level;
	public Transform[] _pSP;
	public Transform[] _hSP;

	public static LevelHandler _Instance;
	int currentLevel;
	int count;

	// Use this for initialization
	void Awake () {
		// The first instance to wake claims _Instance; later ones leave it unchanged but still run
		// the setup below.
		if(_Instance == null)
		{
			_Instance = this;
		}
		// The saved level is one-based with default 1, so a stored 3 selects _level[2], _pSP[2]
		// and _hSP[2]; a stored 0 would index -1 and throw.
		currentLevel = PlayerPrefs.GetInt (Constant._CurrentLevel,1);
		currentLevel = currentLevel - 1;
		_BikeMan.SetActive (false);

		// Every level is deactivated first, so only the saved one ends up active.
		for(int i=0;i<_level.Length;i++)
		{
			_level [i].SetActive (false);
		}

		// A third-person controller found in the scene replaces the player assigned in the
		// inspector.
		vThirdPersonController controller = FindObjectOfType<vThirdPersonController> ();
		if(controller)
		{
			_player =controller.gameObject;
		}

		_level [currentLevel].SetActive (true);
		_player.transform.position = _pSP [currentLevel].transform.position;
		_player.transform.rotation = _pSP [currentLevel].transform.rotation;
		_Bike.transform.position = _hSP [currentLevel].transform.position;
		_Bike.transform.rotation = _hSP [currentLevel].transform.rotation;
	}

	// Use this for initialization
	void Start () {
		vThirdPersonController controller = FindObjectOfType<vThirdPersonController> ();
		if(controller)
		{
			_player =controller.gameObject;
		}
		_level [currentLevel].SetActive (true);


	}

	public void _OnControllerSwitch(int val)
	{
		// 0 switches to on-foot control and 1 to the bike; any other value does nothing. The swap
		// at 1.8 s falls inside the 2 s fade, and the overlay is removed 0.2 s later.
		if (val == 0) {
			iTween.CameraFadeAdd();
			iTween.CameraFadeTo(1f, 2f);
			Invoke ("_OnPlayerControl", 1.8f);
			val = 1;
			Invoke ("_destroyFadeEffect", 2f);
		}

		else if(val == 1)
		{
			iTween.CameraFadeAdd();
			iTween.CameraFadeTo(1f, 2f);
			Invoke ("_OnBikeController", 1.8f);
			val = 0;
			Invoke ("_destroyFadeEffect", 2f);
		}
	}

	void _destroyFadeEffect()
	{
		iTween.CameraFadeDestroy ();
	}

	public void _OnPlayerControl()
	{
		_player.SetActive (true);
		_playerUI.SetActive (true);
		_playerExtraUIElemnet.SetActive (true);
		_playerCamera.SetActive (true);
		// Making the bike kinematic keeps it still while the player walks.
		_Bike.GetComponent<Rigidbody>().isKinematic = true;
		_BikeUI.SetActive (false);
		_BikeCamera.SetActive (false);
		_BikeMan.SetActive (false);

	}

	public void _OnBikeController()
	{
		_player.SetActive (false);
		_playerUI.SetActive (false);
		_playerExtraUIElemnet.SetActive (false);
		_playerCamera.SetActive (false);
		_Bike.SetActive (true);
		// Turning kinematic off lets physics drive the bike again.
		_Bike.GetComponent<Rigidbody> ().isKinematic = false;
		_BikeMan.SetActive (false);
		_BikeUI.SetActive (true);
		_BikeCamera.SetActive (true);
		// Calls the bike camera's police light switch on each switch to the bike.
		_BikeCamera.GetComponent<BikeCamera> ().PoliceLightSwitch();
		_BikeMan.SetActive (true);
	}



	void Update()
	{
		if (Input.GetKey (KeyCode.Escape)) {
		}
	}




	/// <summary>
	/// Hides both controllers' cameras and UI while leaving the bike object active; the level 6
	/// scenes call this before showing their own camera.
	/// </summary>
	public void _OnHideController()
	{
		_player.SetActive (false);
		_playerUI.SetActive (false);
		_playerExtraUIElemnet.SetActive (false);
		_playerCamera.SetActive (false);
		_Bike.SetActive (true);
		_BikeUI.SetActive (false);
		_BikeCamera.SetActive (false);
		_BikeMan.SetActive (false);
	}

	/// <summary>
	/// Turns off the player camera's rendering and follow script without deactivating its object;
	/// _OnShowController turns them back on.
	/// </summary>
	void UiHIde()
	{
		if(_playerCamera)
		{
			_playerCamera.GetComponent<Camera>().enabled =false;
			_playerCamera.GetComponent<vThirdPersonCamera>().enabled =false;
		}
	}

	public void _OnShowController()
	{
		// Reactivates the first seven children of the player, so the player needs at least seven
		// children.
		for(int i=0;i<7;i++){
			_player.transform.GetChild (i).gameObject.SetActive (true);

			}

		if (_player) {
			_player.SetActive (true);
		}
		if (_playerUI) {
			_playerUI.SetActive (true);

		}
		if (_playerExtraUIElemnet) {

			_playerExtraUIElemnet.SetActive (true);
		}
		if (_playerCamera) {
			_playerCamera.GetComponent<Camera>().enabled =true;
			_playerCamera.GetComponent<vThirdPersonCamera>().enabled =true;
			_player.GetComponent<vLockOnShooter>().enabled = true;
		}
		if (_player) {
			_player.GetComponent<vLockOnShooter>().enabled = true;
		}
	}
	public void OnHideUI()
	{
		if (_playerUI) {
			_playerUI.SetActive(false);
		}
	}
	public void OnShowUI()
	{
		if (_playerUI) {
			_playerUI.SetActive(true);
		}
	}
	/// <summary>
	/// Unlike OnHideUI, this also hides the bike UI and extra elements, and it checks none of them
	/// for null.
	/// </summary>
	public void OnRemoveUI()
	{
		_playerUI.SetActive(false);
		_BikeUI.SetActive(false);
		_playerExtraUIElemnet.SetActive(false);
	}
}
