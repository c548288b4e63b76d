/*
 * Plays a dialogue scene when a Player-tagged collider enters the trigger. After a fade to black
 * it shows a scene camera, the girl in a talking animation and the men, and plays two clips 6.5
 * seconds apart. It then fades out, hides them and gives control back through _OnPlayerControl,
 * about 12.4 seconds in all (1 + 1.2 + 0.5 + 6.5 + 2 + 1.1 + 0.1).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level4CutScene : MonoBehaviour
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
        if (other.gameObject.tag.Equals("Player"))
        {
            StartCoroutine("_ShowCutScene4");
        }
    }

    IEnumerator _ShowCutScene4()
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
        yield return new WaitForSeconds(0.5f);
        audioSource.PlayOneShot(clip[0]);

        yield return new WaitForSeconds(6.5f);
        // Needs clip to hold at least two entries; clip[1] starts 6.5 s after clip[0].
        audioSource.PlayOneShot(clip[1]);
        yield return new WaitForSeconds(2f);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.0f, 1f);
        yield return new WaitForSeconds(1.1f);
        _camera.SetActive(false);
        girl.SetActive(false);
        men.SetActive(false);
        yield return new WaitForSeconds(.1f);
        LevelHandler._Instance._OnPlayerControl();
        iTween.CameraFadeDestroy();
    }
}
