using UnityEngine;
using UnityEngine.UI;

public class cashCalculate : MonoBehaviour
{

	// Use this for initialization
	Text _cashTxt;
	void Start () {
        _cashTxt=GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        // Reads cash again every frame, so the label follows any change. 520 shows only when the
        // key is missing.
        _cashTxt.text = PlayerPrefs.GetFloat(Constant._Cash,520.0f).ToString();
	}
}
