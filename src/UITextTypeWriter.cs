/*
 * Types a level briefing into a Text component one character at a time. Start waits 1.2 seconds,
 * then assigCurrentLevelText picks a message from Constant.CurrentLevelNo, keeps it in story,
 * clears the label and starts PlayText. PlayText appends a character every 0.1 seconds and plays a
 * typing sound after each one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UITextTypeWriter : MonoBehaviour
{

    Text txt;
    string story;

    void Start()
    {
        Invoke("assigCurrentLevelText", 1.2f);
    }

    void assigCurrentLevelText()
    {
        txt = GetComponent<Text>();
        // A level number outside 1 to 10 keeps the text already on the component, and that text is
        // what gets typed.
        switch (Constant.CurrentLevelNo)
        {
            case 1:
                txt.text = "Hello Captain! your first duty to pick & drop the solider to their destination. ";
                break;
            case 2:
                txt.text = "Pick the soider and drop them to their destination.";
                break;
            case 3:
                txt.text = "Pick the soider and drop them to their destination.";
                break;
            case 4:
                txt.text = "Pick the soider and drop them to their destination.";
                break;
            case 5:
                txt.text = "Pick the soider and drop them to their destination.";
                break;
            case 6:
                txt.text = "Pick the soider and drop them to their destination.";
                break;
            case 7:
                txt.text = "SECURE INNOCENT CITIZENS FROM MAFIA AGENTS.";
                break;
            case 8:
                txt.text = "TAKE REVENGE FROM CRIME LORDS AND MAKE YOUR PEOPLE SAFE.";
                break;
            case 9:
                txt.text = "MAKE YOUR CITY CLEAN FROM THE BLOOD OF CRIMINALS AND GANGSTERS.";
                break;
            case 10:
                txt.text = "FINISH THIS CRIME WAR AND BE A WAR HERO.";
                break;
        }

        // story must be captured before the label is cleared, since PlayText rebuilds the label
        // from it.
        story = txt.text;
        txt.text = "";

        StartCoroutine("PlayText");
    }

    IEnumerator PlayText()
    {
        foreach (char c in story)
        {
            GetComponent<Text>().text += c;
            // This is a scaled-time wait: a 55-character message takes about 5.5 seconds, and
            // typing stops while timeScale is 0.
            yield return new WaitForSeconds(.1f);
            if (AudioManager._Instance != null)
            {
                AudioManager._Instance.txtWriteeSound();
            }
        }
    }
}
