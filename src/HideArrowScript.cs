using UnityEngine;

public class HideArrowScript : MonoBehaviour
{

    public GameObject _arrow;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Hides the arrow when the player or the bike arrives. Nothing here shows it again.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals("Player") || col.gameObject.tag.Equals("Bike"))
        {
            if (_arrow)
            {
                _arrow.SetActive(false);
            }
        }
    }
	
    // Update is called once per frame
	void Update () {
	
	}
}
