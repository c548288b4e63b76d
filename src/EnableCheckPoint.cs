/*
 * Every frame, this shows obc while the shared kill count is exactly 2 and hides it otherwise, so
 * a third kill hides it again.
 */
using UnityEngine;

public class EnableCheckPoint : MonoBehaviour
{
    public GameObject obc;
    
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Constant.killEnemy == 2)
        {
            if (obc)
            {
                obc.SetActive(true);
            }
        }
        else
        {
            if (obc)
            {
                obc.SetActive(false);
            }
        }
    }
}
