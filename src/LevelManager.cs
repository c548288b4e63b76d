/*
 * Drives the level-select menu. It reads how many levels are unlocked, clears their lock images,
 * preselects the highest unlocked level and shows the page holding it. Picking a level saves it as
 * the current level that LevelHandler reads on Awake. A completed rewarded ad unlocks one more
 * level, up to ten.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

	public GameObject loading;
	public GameObject[] level;
	public GameObject[] lockImg;
	public GameObject[] replaceImage;
	public GameObject _next;
	public GameObject _left;
	public GameObject _right;
	int selectedLevel;
	int unLockCount;
	int levelCount;
	public GameObject[] levelObj;


	// Use this for initialization
	void Awake () {
	}
	

	// Use this for initialization
	void Start () {
		// Time scale is set to 1 so the menu runs at normal speed whatever value was left from
		// earlier.
		Time.timeScale = 1;
		unLockCount = PlayerPrefs.GetInt(Constant._LevelCompleted,1);
		loading.SetActive (false);
		// unLockCount counts from 1, so with 3 unlocked, indices 0 to 2 lose their lock and
		// highlight images.
		for(int i=0;i<unLockCount;i++)
		{
			lockImg [i].SetActive (false);
			replaceImage [i].SetActive (false);

		}
		// Preselects the last unlocked level; with 3 unlocked this highlights replaceImage[2] and
		// saves 3.
		OnClickLevel (unLockCount);
		// Levels 1 to 5 are on page 0 and higher ones on page 1.
		if(unLockCount<=5)
		{
			index = 0;
		}
		else
		{
			index = 1;
		}

	}

	void OnEnable()
	{
		// This is paired with the removal in OnDisable, so rewards reach this menu only while it
		// is active.
		AdsNetwork.IncentiveAdReward+= OnNextLevelUnLock;
	}

	void OnDisable()
	{
		
		AdsNetwork.IncentiveAdReward-= OnNextLevelUnLock;
	}

	void OnNextLevelUnLock()
	{

		int levelCount = PlayerPrefs.GetInt(Constant._LevelCompleted,1);
		// Unlocks one more only while the saved count is 1 to 9, so the total stops at 10.
		if(levelCount>0 && levelCount<10)
		{
			levelCount = levelCount + 1;
			PlayerPrefs.SetInt (Constant._LevelCompleted, levelCount);
			unLockCount = levelCount;
			for(int i=0;i<levelCount;i++)
			{
				lockImg [i].SetActive (false);
				replaceImage [i].SetActive (false);
			}
		}
	}
	int index;
	public void OnButtonEvent(int ind)
	{
		index = ind;
		AudioManager._Instance.buttonSound ();
	}

	void Update()
	{
		// Each frame, the page index picks which of the two levelObj pages shows and disables the
		// arrow pointing past the end.
		if(index == 0)
		{
			levelObj [0].SetActive (true);
			levelObj [1].SetActive (false);
			_left.GetComponent<Button> ().interactable = false;
			_right.GetComponent<Button> ().interactable = true;
		}
		else if(index == 1)
		{
			levelObj [0].SetActive (false);
			levelObj [1].SetActive (true);
			_left.GetComponent<Button> ().interactable = true;
			_right.GetComponent<Button> ().interactable = false;
		}
	}

	public void OnClickLevel(int val)
	{
		for(int i=0;i<level.Length;i++)
		{
			replaceImage[i].SetActive(false);
		}
		// val is one-based; choosing a level above unLockCount only disables Next and saves
		// nothing.
		if (val <= unLockCount) {
			selectedLevel = val;
			AudioManager._Instance.buttonSound1 ();
			PlayerPrefs.SetInt (Constant._CurrentLevel, val);
			replaceImage[selectedLevel-1].SetActive(true);
			_next.GetComponent<Button> ().interactable = true;
		}
		else
		{
			_next.GetComponent<Button> ().interactable = false;
		}
	}

	public void NextButton()
	{
		AudioManager._Instance.buttonSound ();
		loading.SetActive (true);

	}
	public void BackButton()
	{
		AudioManager._Instance.buttonSound ();
		Application.LoadLevel ("MainMenu");

	}
	void loadScene()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Level1");
	}

	public void _OnSingleLevelUnLoack()
	{
		// Only requests the ad; the unlock happens later in OnNextLevelUnLock when
		// IncentiveAdReward is raised.
		AdsNetwork.ShowIncentiveAd("unity");
	}

}
