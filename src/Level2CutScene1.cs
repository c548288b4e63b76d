/*
 * Plays an arrest scene when a Player-tagged collider enters the trigger, with the same fade and
 * reveal opening as the other cut scenes. Background audio on AudioManager's second source is
 * lowered while it runs, and there is no closing fade. After 3.5 seconds the cop and men vanish,
 * control switches through _OnControllerSwitch(1) and an optional seated figure appears. Two
 * seconds later the camera is turned off and the volume restored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level2CutScene1 : MonoBehaviour
{
    public GameObject _camera;
    public GameObject _cop;
    public GameObject girl;
    public GameObject men;
    public AudioClip[] clip;
    AudioSource audioSource;
    public Transform _sp;
    public GameObject Seatingmen;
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
            StartCoroutine("_ShowCutScene2");
        }
    }

    IEnumerator _ShowCutScene2()
    {
        yield return new WaitForSeconds(1f);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.0f, 1f);
        yield return new WaitForSeconds(1.2f);
        LevelHandler._Instance._OnHideController();
        _camera.SetActive(true);
        _cop.SetActive(true);
        iTween.CameraFadeDestroy();
        // The check lets adSource[1] be empty. Dropping its volume to 0.1 keeps it under the clip,
        // and the end of the scene turns it back up to 0.4.
        if (AudioManager._Instance.adSource[1])
        {
            AudioManager._Instance.adSource[1].volume = 0.1f;
        }
        yield return new WaitForSeconds(0.5f);
        audioSource.PlayOneShot(clip[0]);
        yield return new WaitForSeconds(1.5f);
        girl.GetComponent<Animator>().SetBool("IsFighting", true);
        men.GetComponent<Animator>().SetBool("IsArrest", true);
        yield return new WaitForSeconds(3.5f);
        _cop.SetActive(false);
        men.SetActive(false);
        LevelHandler._Instance._OnControllerSwitch(1);
        // Optional; left unassigned, this step is skipped.
        if (Seatingmen)
        {
            Seatingmen.SetActive(true);
        }
        yield return new WaitForSeconds(2f);
        _camera.SetActive(false);
        if (AudioManager._Instance.adSource[1])
        {
            AudioManager._Instance.adSource[1].volume = 0.4f;
        }
        // Disabling this object last ends the coroutine and stops further trigger callbacks, so
        // the scene cannot run again while the object is inactive.
        gameObject.SetActive(false);
    }
}
