/*
 * Checks a four-letter code one character at a time and shows progress by hiding shadow objects.
 * Each correct leading character, compared in lower case against corrPass, hides the matching
 * child of allShadow, and a wrong first character brings all four back. A full match returns the
 * camera, shows Done in a locked field, turns targetMesh green, and disables the interactor, the
 * notice and this component. It also enables JumpGameStart so the jump game can be started by
 * clicking.
 */
using UnityEngine;
using UnityEngine.UI;
public class passwordJudgeRoom6 : MonoBehaviour
{
    public MeshRenderer targetMesh;
    public PlayerMove playerMove;
    public ItemInteractor itemInteractor;
    public GameObject noticeObj;
    public string corrPass;
    public JumpGameStart jumpGameStart;
    public GameObject allShadow;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void returnPassword()
    {
        // Backspace: drops the last character, leaving an empty field empty.
        string text = GetComponent<InputField>().text;
        if (text.Length > 0)
        {
            GetComponent<InputField>().text = text.Substring(0, text.Length - 1);

        }
        else
        {
            GetComponent<InputField>().text = "";
        }
    }
    public void ClearPassword()
    {
        GetComponent<InputField>().text = "";

    }
    public void judgePassword()
    {
        // The checks are nested, so a shadow is hidden only while every earlier character also
        // matches. A mismatch past the first character leaves the remaining shadows as they were.
        if(GetComponent<InputField>().text.Length > 0)
        {
            // Example with corrPass abcd: entering ABX hides shadows 0 and 1 while shadow 2 keeps
            // its current state, and entering x shows all four again.
            if (GetComponent<InputField>().text.ToLower()[0] == corrPass[0])
            {
                allShadow.transform.GetChild(0).gameObject.SetActive(false);
                if (GetComponent<InputField>().text.Length > 1)
                {
                    if (GetComponent<InputField>().text.ToLower()[1] == corrPass[1])
                    {
                        allShadow.transform.GetChild(1).gameObject.SetActive(false);
                        if (GetComponent<InputField>().text.Length > 2)
                        {
                            if (GetComponent<InputField>().text.ToLower()[2] == corrPass[2])
                            {
                                allShadow.transform.GetChild(2).gameObject.SetActive(false);
                                if (GetComponent<InputField>().text.Length > 3)
                                {
                                    if (GetComponent<InputField>().text.ToLower()[3] == corrPass[3])
                                    {
                                        allShadow.transform.GetChild(3).gameObject.SetActive(false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                allShadow.transform.GetChild(0).gameObject.SetActive(true);
                allShadow.transform.GetChild(1).gameObject.SetActive(true);
                allShadow.transform.GetChild(2).gameObject.SetActive(true);
                allShadow.transform.GetChild(3).gameObject.SetActive(true);
            }
        }
        // Only the lower-cased input is compared, so a corrPass holding upper-case letters can
        // never match.
        if (GetComponent<InputField>().text.ToLower() == corrPass)
        {
            playerMove.backCam();
            // The limit is raised to 4 before writing Done so the word fits.
            GetComponent<InputField>().characterLimit = 4;
            GetComponent<InputField>().text = "Done";
            GetComponent<InputField>().interactable = false;
            targetMesh.material.color = Color.green;
            itemInteractor.enabled = false;
            noticeObj.SetActive(false);
            enabled = false;
            jumpGameStart.enabled = true;
            allShadow.transform.GetChild(0).gameObject.SetActive(false);
            allShadow.transform.GetChild(1).gameObject.SetActive(false);
            allShadow.transform.GetChild(2).gameObject.SetActive(false);
            allShadow.transform.GetChild(3).gameObject.SetActive(false);
        }

    }
}
