/*
 * Plays the same timed arrest scene as Level10CutScene, but only the men animator changes state.
 * The ending shows the player UI and calls the rate-shown hook on GamePlayController instead of
 * returning controls. The scene camera is not switched off here, and the fade overlay is destroyed
 * right after the cop and men are hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level10CutScene1 : MonoBehaviour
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
            // Starts by method name, so renaming _ShowCutScene10 breaks this without a compile
            // error.
            StartCoroutine("_ShowCutScene10");
        }
    }

    IEnumerator _ShowCutScene10()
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
        // clip must hold at least one entry, or indexing it throws and the coroutine stops at this
        // step.
        audioSource.PlayOneShot(clip[0]);
        yield return new WaitForSeconds(1.5f);
        men.GetComponent<Animator>().SetBool("IsArrest", true);
        yield return new WaitForSeconds(2f);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.0f, 1f);
        yield return new WaitForSeconds(1.1f);
        LevelHandler._Instance._playerUI.SetActive(true);
        GamePlayController.Instance.OnRateShown();
        _cop.SetActive(false);
        men.SetActive(false);
        iTween.CameraFadeDestroy();
    }
}
