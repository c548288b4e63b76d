using UnityEngine;

/// <summary>
/// A guide arrow: it turns to face the target it was given, every frame.
/// </summary>
public class ArrowLookAt : MonoBehaviour
{
    public static ArrowLookAt _instance;
    Transform target;

    void Awake()
    {
        _instance = this;
    }

    public void _OnLookAtTarget(Transform _target)
    {
        target = _target;
    }

    void Update()
    {
        if (target)
        {
            transform.LookAt(target);
        }
    }
}
