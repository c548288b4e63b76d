using UnityEngine;

/// <summary>
/// Plays the game's sounds. It lives in the Splash scene and is kept across scenes: the first one
/// stays and a later copy removes itself. adSource[0] plays the effects and adSource[1] the
/// background music, which the cut scenes, pause and resume turn down and up.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager _Instance;

    public AudioSource[] adSource;
    public AudioClip buttonClip;
    public AudioClip buttonClip1;
    public AudioClip levelCompleteClip;
    public AudioClip txtWriteClip;
    public AudioClip bgMusicClip;

    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        PlayBgMusic();
    }

    public void buttonSound()
    {
        _PlayClip(buttonClip);
    }

    public void buttonSound1()
    {
        _PlayClip(buttonClip1);
    }

    public void levelCompleteSound()
    {
        _PlayClip(levelCompleteClip);
    }

    public void txtWriteeSound()
    {
        _PlayClip(txtWriteClip);
    }

    public void PlayBgMusic()
    {
        adSource[1].clip = bgMusicClip;
        adSource[1].Play();
    }

    public void _PlayClip(AudioClip clip)
    {
        adSource[0].PlayOneShot(clip);
    }
}
