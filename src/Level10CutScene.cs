/*
 * Runs a timed scene when a collider tagged Player enters the trigger: fade to black, hide player
 * controls, show a scene camera and cop, play a sound, and set the girl and men animators to
 * fighting and arrest. It then fades again, hides the camera, cop and men, and returns controls.
 * One coroutine paces it all with WaitForSeconds, about 7.4 seconds end to end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level10CutScene : MonoBehaviour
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

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            StartCoroutine("_ShowCutScene10");
        }
    }

    IEnumerator _ShowCutScene10()
    {
        // Starts by method name, so renaming _ShowCutScene10 breaks this without a compile error.
        yield return new WaitForSeconds(1f);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.0f, 1f);
        // Waits 0.2 s past the 1 s fade so the screen is fully black before the camera swap.
        yield return new WaitForSeconds(1.2f);
        LevelHandler._Instance._OnHideController();
        _camera.SetActive(true);
        _cop.SetActive(true);
        iTween.CameraFadeDestroy();
        yield return new WaitForSeconds(0.5f);
        audioSource.PlayOneShot(clip[0]);
        yield return new WaitForSeconds(1.5f);
        girl.GetComponent<Animator>().SetBool("IsFighting", true);
        men.GetComponent<Animator>().SetBool("IsArrest", true);
        yield return new WaitForSeconds(2f);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.0f, 1f);
        yield return new WaitForSeconds(1.1f);
        LevelHandler._Instance._OnShowController();
        _camera.SetActive(false);
        _cop.SetActive(false);
        men.SetActive(false);
        yield return new WaitForSeconds(.1f);
        LevelHandler._Instance._OnShowController();
        iTween.CameraFadeDestroy();
    }
}
