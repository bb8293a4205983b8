/*
 * Polls four Room2Locked dials every frame and acts when they read 1, 7, 3 and 5 in order. It then
 * starts the animator, returns the camera, and disables the interactor and the notice. Finally it
 * disables itself, so the check and its actions run only once.
 */
using UnityEngine;
using UnityEngine.UI;
public class Room2LockJudge : MonoBehaviour
{
    public Room2Locked z1;
    public Room2Locked z2;
    public Room2Locked z3;
    public Room2Locked z4;
    public ItemInteractor itemInteractor;
    public GameObject NOTICE;
    public PlayerMove playerMove;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        judgeLock();
    }
    public void judgeLock()
    {
        if(z1.rotaIndex == 1 && z2.rotaIndex == 7 && z3.rotaIndex == 3 && z4.rotaIndex == 5)
        {
            animator.enabled = true;
            playerMove.backCam();
            itemInteractor.enabled = false;
            NOTICE.SetActive(false);
            enabled = false;
        }
    }
    public Animator animator;
}
