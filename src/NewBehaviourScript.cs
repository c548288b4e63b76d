using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {


    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Logs every collider that enters this trigger. Nothing else happens.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        Debug.Log("ColliderName==="+col);
    }

   
}
