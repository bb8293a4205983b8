/*
 * Checks the computer's password field against a fixed code. On a match it stops
 * ComputerController's typing and cursor-blink coroutine before disabling it, so the blink cannot
 * overwrite the success message written into comText. It then opens the door and shuts down the
 * field, the interactor and the notice. Any wrong entry just empties the field.
 */
using UnityEngine;
using UnityEngine.UI;
public class PasswordJudgeRoom2 : MonoBehaviour
{
    public Animator doorAnim;
    public PlayerMove playerMove;
    public ItemInteractor itemInteractor;
    public GameObject noticeObj;
    public Text comText;
    public ComputerController computerController;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void judgePassword()
    {
        if (GetComponent<InputField>().text == "2341")
        {

            playerMove.backCam();
            computerController.StopAllCoroutines();
            computerController.enabled = false;
            comText.text = "The Security Door Has Been Opened____";
            GetComponent<InputField>().text = "  ";
            GetComponent<InputField>().interactable = false;
            doorAnim.enabled = true;
            itemInteractor.enabled = false;
            noticeObj.SetActive(false);
            enabled = false;
        }
        else
        {
            GetComponent<InputField>().text = "";
        }
    }
}
