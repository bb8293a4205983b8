/*
 * Types out the label's authored text one character at a time, then blinks a cursor below it.
 * Start saves the text into allText and clears the label before starting the coroutine, which also
 * shows the password input once typing ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ComputerController : MonoBehaviour
{
    Text targetText;
    private bool passwordCorr;
    private bool textFin;
    public GameObject inputFieldCom;
    private string allText;
    // Start is called before the first frame update
    void Start()
    {
        targetText = GetComponent<Text>();
        allText = targetText.text;
        targetText.text = string.Empty;
        StartCoroutine(computerText());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator computerText()
    {
        yield return new WaitForSeconds(0.5f);
        for(int i = 0; i < allText.Length; i++)
        {
            targetText.text += allText[i].ToString();
            yield return new WaitForSeconds(0.02f);
        }
        string TextNoSign = targetText.text;
        inputFieldCom.SetActive(true);
        // passwordCorr is never set here, so the blink runs until the coroutine is stopped, as
        // PasswordJudgeRoom2 does.
        while (!passwordCorr)
        {
            targetText.text = TextNoSign + "\n▶";
            yield return new WaitForSeconds(1.0f);
            targetText.text = TextNoSign + "\n";
            yield return new WaitForSeconds(1.0f);
        }
    }
}
