/*
 * Both buttons lead to the LevelSelection scene; OnPlay first opens a URL and waits 0.3 seconds.
 */
using UnityEngine;

public class GamePromotion : MonoBehaviour
{

    public void OnPlay()
    {
        Application.OpenURL("https://store.example/apps/details?id=YOUR_PROMOTED_APP_ID");
        Invoke("OnNextLevel", 0.3f);
    }

    public void OnLater()
    {
        OnNextLevel();
    }

    void OnNextLevel()
    {
        Application.LoadLevel("LevelSelection");
    }
}
