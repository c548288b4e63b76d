/*
 * Reacts when a collider tagged Player or Bike enters this trigger, using the level number stored
 * in PlayerPrefs under Constant._CurrentLevel to choose the steps. Enabling the object clears the
 * shared Constant.isAnimateMountedButton flag, as HideAnimation also does.
 */
using UnityEngine;

public class MountButtonAnimation : MonoBehaviour
{
    public GameObject _playerSpownPoint1;
    // Use this for initialization
    void OnEnable()
    {
        Constant.isAnimateMountedButton = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player") || other.gameObject.tag.Equals("Bike"))
        {
            // On level 4 nothing below runs; on level 7 only the controller switch and bike freeze
            // are skipped.
            if (PlayerPrefs.GetInt(Constant._CurrentLevel) != 4)
            {
                if(PlayerPrefs.GetInt(Constant._CurrentLevel) != 7)
                {
                    LevelHandler._Instance._OnControllerSwitch(0);
                    LevelHandler._Instance._Bike.GetComponent<Rigidbody>().isKinematic = true;
                }

                if (PlayerPrefs.GetInt(Constant._CurrentLevel) == 3 || PlayerPrefs.GetInt(Constant._CurrentLevel) == 8)
                {
                    // The spawn point is optional; with none set, levels 3 and 8 leave the player
                    // where it is.
                    if (_playerSpownPoint1)
                    {
                        Debug.Log("Reset player position...");
                        LevelHandler._Instance._player.transform.position = _playerSpownPoint1.transform.position;
                        LevelHandler._Instance._player.transform.rotation = _playerSpownPoint1.transform.rotation;
                    }
                }
            }

        }

    }

    void ShownAnimation()
    {

    }
    void HideAnimation()
    {
        Constant.isAnimateMountedButton = false;
    }
    void Update()
    {

    }
}
