using UnityEngine;

/// <summary>
/// The bike's camera. PoliceLightSwitch switches on the police lights it holds.
/// </summary>
public class BikeCamera : MonoBehaviour
{
    public GameObject[] policeLights;

    public void PoliceLightSwitch()
    {
        for (int i = 0; i < policeLights.Length; i++)
        {
            policeLights[i].SetActive(true);
        }
    }
}
