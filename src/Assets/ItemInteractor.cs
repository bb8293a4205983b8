/*
 * Lets the player walk up to an object, press E to switch to a close-up camera and press Q to
 * return. Three flags form the state: itemFinStatus ends all handling, ItemUse means the close-up
 * is active, and openAnimStatus means the prompt (animatorTarget's object) is showing. Camera
 * moves go through PlayerMove, whose backFin and moveFin gate the keys so a transition is not
 * interrupted. Puzzle scripts call itemFinished, or disable this component, once solved.
 */
using UnityEngine;

public class ItemInteractor : MonoBehaviour
{
    public bool moveCam;
    public Camera tarCam;
    private bool openAnimStatus;
    private PlayerMove playerMove;
    public float maxDis;
    public Animator animatorTarget;
    public bool openSth;
    public GameObject openObj;
    public bool closeSth;
    public GameObject closeObj;
    public bool ItemUse;
    private bool itemFinStatus;
    // Start is called before the first frame update
    void Start()
    {
        playerMove = GameObject.FindWithTag("Player").GetComponent<PlayerMove>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!itemFinStatus)
        {
            if (!ItemUse)
            {
                if (!openAnimStatus)
                {
                    // The prompt appears below maxDis and hides above it; at exactly maxDis the
                    // current state is kept.
                    if (Vector3.Distance(transform.position,playerMove.transform.position) < maxDis)
                    {
                        openAnimStatus = true;
                        animatorTarget.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (playerMove.backFin)
                    {
                        if (Input.GetKeyDown(KeyCode.E))
                        {
                            openAnimStatus = false;
                            animatorTarget.gameObject.SetActive(false);
                            ItemUse = true;
                            playerMove.moveCam(tarCam.gameObject);
                            // The cursor is freed so the close-up's UI can be clicked.
                            Cursor.visible = true;
                            Cursor.lockState = CursorLockMode.None;
                            if (openSth)
                            {
                                openObj.SetActive(true);
                            }
                        }
                    }
                    if (Vector3.Distance(transform.position, playerMove.transform.position) > maxDis)
                    {
                        openAnimStatus = false;
                        animatorTarget.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // Q is only read once PlayerMove reports the move into the close-up as finished.
                if (playerMove.moveFin)
                {
                    if (Input.GetKeyDown(KeyCode.Q))
                    {
                        ItemUse = false;
                        playerMove.backCam();
                        if (closeSth)
                        {
                            closeObj.SetActive(false);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Permanent exit used by solved puzzles: it forces the camera back even without a Q press and
    /// disables the component.
    /// </summary>
    public void itemFinished()
    {
        itemFinStatus = true;
        animatorTarget.gameObject.SetActive(false);
        ItemUse = false;
        playerMove.backCam();
        if (closeSth)
        {
            closeObj.SetActive(false);
        }
        enabled = false;
    }
}
