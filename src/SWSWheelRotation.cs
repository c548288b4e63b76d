using UnityEngine;

public class SWSWheelRotation : MonoBehaviour {

    float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns about X by 500 degrees per second. NavMeshTrafficAI disables this component
        // to stop the wheels.
        gameObject.transform.Rotate(Time.deltaTime * 500, 0, 0);
	}
}
