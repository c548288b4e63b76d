/*
 * Prepares the menu scene. It restores normal time, writes first-run defaults into PlayerPrefs and
 * chooses which of two objects to show.
 */
using UnityEngine;

public class VariableIntilize : MonoBehaviour {

    public GameObject[] Obj;

	// Use this for initialization
	void Start () {
        Time.timeScale = 1.0f;
        // Each default is written only when its key is absent, so saved progress survives; a new
        // player starts with 500 cash at level 1.
        if (!PlayerPrefs.HasKey(Constant._Cash))
        {
            PlayerPrefs.SetFloat(Constant._Cash, 500);
        }
        if (!PlayerPrefs.HasKey(Constant._CurrentLevel))
        {
            PlayerPrefs.SetInt(Constant._CurrentLevel, 1);
        }
        if (!PlayerPrefs.HasKey(Constant._LevelCompleted))
        {
            PlayerPrefs.SetInt(Constant._LevelCompleted, 1);
        }

      

        if (!PlayerPrefs.HasKey(Constant._Weapon4))
        {
            PlayerPrefs.SetInt(Constant._Weapon4, 0);
        }

        if (!PlayerPrefs.HasKey("RateUs"))
        {
            PlayerPrefs.SetString("RateUs", "no");
        }
        if (!PlayerPrefs.HasKey("tutorial"))
        {
            PlayerPrefs.SetInt("tutorial", 0);
        }

        // Obj needs at least two entries. The flag is cleared once read, so a later load shows
        // Obj[0] again.
        if (Constant.isMoveToLevelSelection)
        {
            Obj[0].SetActive(false);
            Obj[1].SetActive(true);
            Constant.isMoveToLevelSelection = false;
        }
        else
        {
            Obj[1].SetActive(false);
            Obj[0].SetActive(true);
        }
	}

	// Update is called once per frame
	void Update () {
	
	}
}
