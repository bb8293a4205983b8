using UnityEngine;
public class Room3DrawJudge : MonoBehaviour
{
    public int drawGet;
    public Animator animator1;
    public Animator animator2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Six finds are needed. Each Room3SpecialFind counts once, and disabling here opens both
        // animators once.
        if(drawGet == 6)
        {
            animator1.enabled = true;
            animator2.enabled = true;
            enabled = false;
        }
    }
}
