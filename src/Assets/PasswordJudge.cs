/*
 * Backs a keypad entry: MachineKeyCode buttons call returnPassword, ClearPassword or judgePassword
 * on this InputField. A match with corrPass opens the door, returns the camera, locks the field
 * showing UNLOCK, and disables the interactor, the notice and this component. A miss plays the
 * normal sound and empties the field.
 */
using UnityEngine;
using UnityEngine.UI;
public class PasswordJudge : MonoBehaviour
{
    public Animator doorAnim;
    public AudioSource NormalSource;
    public AudioSource PasswordSource;
    public PlayerMove playerMove;
    public ItemInteractor itemInteractor;
    public GameObject noticeObj;
    public string corrPass;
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
        string text = GetComponent<InputField>().text;
        // Removes the last character; an empty field stays empty.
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
        NormalSource.Play();
        GetComponent<InputField>().text = "";
    }
    public void judgePassword()
    {
        if (GetComponent<InputField>().text == corrPass)
        {
            doorAnim.enabled = true;
            playerMove.backCam();
            PasswordSource.Play();
            // The limit is set to six before writing UNLOCK so a smaller limit cannot cut the word
            // short.
            GetComponent<InputField>().characterLimit = 6;
            GetComponent<InputField>().text = "UNLOCK";
            GetComponent<InputField>().interactable = false;
            itemInteractor.enabled = false;
            noticeObj.SetActive(false);
            enabled = false;
        }
        else
        {
            NormalSource.Play();
            GetComponent<InputField>().text = "";
        }
    }
}
