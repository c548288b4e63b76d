/*
 * Activates checkpoints one at a time in array order. Start hides all of them, shows the first and
 * points any present arrow objects at it. Each NextCount call reveals the next checkpoint and
 * retargets the arrows without hiding earlier ones. A call after the last checkpoint deactivates
 * the first object tagged Arrow.
 */
using UnityEngine;

public class CheckPoinCounter : MonoBehaviour
{

    public GameObject[] checkpointArr;
    private int nextIndex;

    public static CheckPoinCounter _Instance;

    // Use this for initialization
    void Start()
    {
        if (!_Instance)
        {
            _Instance = this;
        }

        for (int i = 0; i <= checkpointArr.Length - 1; i++)
        {
            checkpointArr[i].SetActive(false);
        }
        // nextIndex is still 0 here, so the array must not be empty.
        if (checkpointArr[nextIndex])
        {
            checkpointArr[nextIndex].SetActive(true);
        }

        if (ArrowLookAt._instance != null)
        {
            ArrowLookAt._instance._OnLookAtTarget(checkpointArr[nextIndex].transform);
        }

        if (ArrowLookAt1._instance != null)
        {
            ArrowLookAt1._instance._OnLookAtTarget(checkpointArr[nextIndex].transform);
        }

    }

    public void NextCount()
    {
        Debug.Log("Arry Length==" + checkpointArr.Length);
        if (nextIndex < checkpointArr.Length - 1)
        {
            nextIndex++;
            checkpointArr[nextIndex].SetActive(true);
            if (ArrowLookAt._instance != null)
            {
                ArrowLookAt._instance._OnLookAtTarget(checkpointArr[nextIndex].transform);
            }

            if (ArrowLookAt1._instance != null)
            {
                ArrowLookAt1._instance._OnLookAtTarget(checkpointArr[nextIndex].transform);
            }
            Debug.Log("Count===" + nextIndex);
        }
        else if(GameObject.FindGameObjectWithTag("Arrow"))
        {
            GameObject.FindGameObjectWithTag("Arrow").SetActive(false);
        }
        

    }
}
