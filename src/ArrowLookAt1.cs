using UnityEngine;

/// <summary>
/// The second guide arrow. It turns like ArrowLookAt and keeps its own instance.
/// </summary>
public class ArrowLookAt1 : ArrowLookAt
{
    public new static ArrowLookAt1 _instance;

    void Awake()
    {
        _instance = this;
    }
}
