/*
 * Plays a dialogue scene when a collider tagged Player or Bike enters the trigger. It freezes the
 * bike's physics, then after a fade shows a scene camera, a talking girl and the men while two
 * clips play four seconds apart. Three seconds after the second clip, everything is hidden without
 * a closing fade and bike control returns through _OnBikeController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level8CutScene : MonoBehaviour
{
    public GameObject _camera;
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
        if (other.gameObject.tag.Equals("Player") || other.gameObject.tag.Equals("Bike"))
        {
            StartCoroutine("_ShowCutScene8");
            // Set as soon as the coroutine yields, so physics no longer moves the bike during the
            // delay and fade.
            LevelHandler._Instance._Bike.GetComponent<Rigidbody>().isKinematic = true;
        }
    }

    IEnumerator _ShowCutScene8()
    {
        yield return new WaitForSeconds(1f);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.0f, 1f);
        yield return new WaitForSeconds(1.2f);
        LevelHandler._Instance._OnHideController();
        _camera.SetActive(true);
        girl.SetActive(true);
        girl.GetComponent<Animator>().SetBool("IsTalking", true);
        men.SetActive(true);
        iTween.CameraFadeDestroy();
        yield return new WaitForSeconds(1.0f);
        audioSource.PlayOneShot(clip[0]);
        yield return new WaitForSeconds(4.0f);
        audioSource.PlayOneShot(clip[1]);
        yield return new WaitForSeconds(3.0f);
        _camera.SetActive(false);
        girl.SetActive(false);
        men.SetActive(false);
        LevelHandler._Instance._OnBikeController();
    }
}
