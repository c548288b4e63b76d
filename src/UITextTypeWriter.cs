/*
 * Types a level briefing into this object's Text one character at a time. Setup is delayed through
 * Invoke; it picks a message by the stored level number, saves it and clears the label. The
 * PlayText coroutine then appends characters every 0.1 seconds, plays a typing sound when
 * possible, and shows OkButton after the last character.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UITextTypeWriter : MonoBehaviour
{
    Text txt;
    string story;
    public GameObject OkButton;
    int number = 0;


    void Start()
    {
        // Setup runs 0.2 seconds after Start, through Invoke by method name.
        Invoke("assigCurrentLevelText",0.2f);
    }

    void assigCurrentLevelText()
    {
        txt = GetComponent<Text>();
        // A missing level key reads as 1. Levels outside 1 to 10 match no case, so the label's
        // existing text becomes the story instead.
        switch (PlayerPrefs.GetInt(Constant._CurrentLevel,1))
        {
            case 1:
                {
                    txt.text = "Welcome Back to lifeguard duty, your first mission is save the people life and recue them.";
                    break;
                }
            case 2:
                {
                    txt.text = "Now you can drive and fly drone ambulenc and recue people..";
                    break;
                }
            case 3:
                {
                    txt.text = "People are drowing save & rescue them to using boat. ";
                    break;
                }
            case 4:
                {
                    txt.text = "Drive drone ambulence and take injured people to hospital.";
                    break;
                }
            case 5:
                {
                    txt.text = "People are in trouble  and crying for help you need to become a rescue hero.";
                    break;
                }
            case 6:
                {
                    txt.text = "fly drone abmulenc and rescue peoples. ";
                    break;
                }
            case 7:
                {
                    txt.text = "arget enemy helicopters and tanks to destroy them.";

                    break;
                }
            case 8:
                {
                    txt.text = "Destroy all enemy ships.";
                    break;
                }
		   case 9:
                {
                    txt.text = "Time for repetitive action. Destroy all enemy ships again.";
                    break;
                }
            case 10:
                {
                    txt.text = "Target main basis of your enemy to destroy them and rule over the land.";
                    break;
                }
        }
        // The message is saved before the label is cleared, so the coroutine can rebuild it
        // character by character.
        story = txt.text;
        txt.text = string.Empty;
        StartCoroutine("PlayText");
    }

   
    IEnumerator PlayText()
    {
        foreach (char c in story)
        {
            txt.text += c;
            yield return new WaitForSeconds(0.1f);
            // number counts the characters shown so far. For a 5-character story the button
            // appears when number reaches 5, 0.1 seconds after the last character is written; an
            // empty story never shows it.
            number++;
            if (number == story.Length)
            {
                OkButton.SetActive(true);
            }
            // The sound is skipped when no AudioManager instance exists.
            if (AudioManager._Instance != null)
            {
                AudioManager._Instance.txtWriteeSound();
            }
            
        }
    }
}
