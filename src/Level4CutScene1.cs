using UnityEngine;

public class Level4CutScene1 : MonoBehaviour
{
    AudioSource audioSource;
    public Transform _sp;
    // Use this for initialization
    void Start()
    {
        // The AudioSource must be on this same object.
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
        }
    }
}
