/*
 * Plays an arrest scene when a Player-tagged collider enters the trigger and ends by calling
 * GamePlayController's completion hook. After the usual fade and reveal of camera and cop, a sound
 * plays and the men animator is set to arrest. Three seconds later a second fade covers showing
 * the player UI, calling OnComplete and hiding the cop and men.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level5CutScene : MonoBehaviour
{
    public GameObject _camera;
    public GameObject _cop;
    public GameObject girl;
    public GameObject men;
    public AudioClip[] clip;
    AudioSource audioSource;
    public Transform _sp;
    // Use this for initialization
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            StartCoroutine("_ShowCutScene5");
        }
    }

    IEnumerator _ShowCutScene5()
    {
        yield return new WaitForSeconds(1f);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.0f, 1f);
        yield return new WaitForSeconds(1.2f);
        LevelHandler._Instance._OnHideController();
        _camera.SetActive(true);
        _cop.SetActive(true);
        iTween.CameraFadeDestroy();
        yield return new WaitForSeconds(0.5f);
        audioSource.PlayOneShot(clip[0]);
        yield return new WaitForSeconds(1.5f);
        men.GetComponent<Animator>().SetBool("IsArrest", true);
        yield return new WaitForSeconds(3f);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.0f, 1f);
        // The 1.1 s wait outlasts the 1 s fade, so these changes happen behind a black screen.
        yield return new WaitForSeconds(1.1f);
        LevelHandler._Instance._playerUI.SetActive(true);
        GamePlayController.Instance.OnComplete();
        _cop.SetActive(false);
        men.SetActive(false);
        yield return new WaitForSeconds(.1f);
    }
}
