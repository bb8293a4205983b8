using UnityEngine;
using UnityEngine.UI;
public class Room4Fix : MonoBehaviour
{
    public Animator animator;
    public InputField inputField;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Waits for PasswordJudge to write "UNLOCK", then starts the animator once.
        if(inputField.text == "UNLOCK")
        {
            if(!animator.enabled)
            {
                animator.enabled = true;
            }
        }
    }
}
