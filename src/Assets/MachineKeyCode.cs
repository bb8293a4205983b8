using UnityEngine;
using UnityEngine.EventSystems;
public class MachineKeyCode : MonoBehaviour,IPointerClickHandler
{
    public bool isEnter;
    public bool isClear;
    public PasswordJudge passwordJudge;
    /// <summary>
    /// One script serves every keypad key. isEnter checks and isClear empties, while any other key
    /// deletes the last character. isEnter wins if both flags are set.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (isEnter)
        {
            passwordJudge.judgePassword();
        }
        else if(isClear)
        {
            passwordJudge.ClearPassword();
        }
        else
        {
            passwordJudge.returnPassword();
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
