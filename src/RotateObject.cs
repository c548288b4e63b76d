/*
 * Plays the BarrierAnima clip on obj1 forward when a Player enters the trigger, and backward when
 * it leaves.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour
{
    public GameObject obj1;
    private Animation _anim;

    void Start()
    {
        _anim = obj1.GetComponent<Animation>();
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals("Player"))
        {
            Debug.Log("Playering Animation");

            _anim["BarrierAnima"].speed = 1;
            _anim.CrossFade("BarrierAnima");
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag.Equals("Player"))
        {
            Debug.Log("Exit Animation");

            // Speed -1 plays the same clip in reverse.
            _anim["BarrierAnima"].speed = -1;
            _anim.CrossFade("BarrierAnima");
        }
    }
    void Update()
    {

    }
}
