using UnityEngine;

/// <summary>
/// On each checkpoint: the first time the Player or the Bike reaches it, the next checkpoint is
/// revealed and the arrows turn to it.
/// </summary>
public class CheckPoint : MonoBehaviour
{
    bool reached;

    void OnTriggerEnter(Collider other)
    {
        if (!reached && (other.gameObject.tag.Equals("Player") || other.gameObject.tag.Equals("Bike")))
        {
            reached = true;
            CheckPoinCounter._Instance.NextCount();
        }
    }
}
