/*
 * Drives a first-person player: each frame it syncs the lock icon, lets LeftAlt toggle cursor lock
 * when allowed, and while locked handles walking, jumping, gravity, Shift running, mouse look and
 * a Tab zoom. moveCam and backCam form a pair for inspecting items. moveCam saves the camera pose,
 * snaps its rotation to a target and starts an animated glide there, with player input turned off
 * through moveStatus. backCam must come after moveCam, since it restores the saved rotation and
 * glides back; input returns only once the camera arrives. moveFin and backFin are raised for
 * other scripts to poll.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[RequireComponent(typeof(CharacterController))]
public class PlayerMove : MonoBehaviour
{
    private CharacterController player = null;
    /// <summary>
    /// Must carry a Camera component, which Start reads into playerCam.
    /// </summary>
    public Transform camera = null;
    private Camera playerCam;
    /// <summary>
    /// Current speed, switched between walkSpeed and runSpeed; it also scales the vertical motion,
    /// because the whole playerrun vector is multiplied by it.
    /// </summary>
    float speed = 7f;
    /// <summary>
    /// 4.5 is subtracted from playerrun.y per second; at walk speed 7 that is 31.5 units/s² of real
    /// fall acceleration.
    /// </summary>
    float g = 0.15f * 30f;
    /// <summary>
    /// Initial upward value on a jump; at walk speed it becomes 1.4 × 7 = 9.8 units/s.
    /// </summary>
    float height = 1.4f;
    float runSpeed;
    float walkSpeed;
    /// <summary>
    /// x accumulates yaw and y accumulates pitch from mouse deltas; y is clamped to ±60 degrees.
    /// </summary>
    float x, y;
    /// <summary>
    /// Kept across frames so gravity keeps accumulating in y while airborne; the horizontal part is
    /// only replaced when grounded, so the player keeps the last direction in the air.
    /// </summary>
    private Vector3 playerrun;

    /// <summary>
    /// 凝视（放大视野）模式
    /// </summary>
    [Header("StareMode")]
    public Sprite stareSprite;
    public Sprite normalSprite;
    public Image stareImage;
    private bool stareMode;

    /// <summary>
    /// 道具摄像机相关
    /// </summary>
    [Header("ItemCamera")]
    public bool moveStatus;
    /// <summary>
    /// Camera world pose saved by moveCam, to which backCam returns.
    /// </summary>
    Vector3 cameraBeforeVec;
    Vector3 cameraBeforeRot;

    bool cameraMoveAnim;
    public GameObject targetObj;

    bool cameraBackAnim;

    /// <summary>
    /// Raised when the camera reaches targetObj and cleared by backCam.
    /// </summary>
    public bool moveFin;
    /// <summary>
    /// Raised when the return glide ends and cleared by moveCam.
    /// </summary>
    public bool backFin;

    [Header("MouseLock")]
    public bool canUseLock;
    /// <summary>
    /// Whether movement and look input are processed; Start sets it true, matching the locked
    /// cursor.
    /// </summary>
    bool lockMode;

    public Sprite lockSp;
    public Sprite unlockSp;
    public Image lockImage;

    // Start is called before the first frame update
    void Start()
    {
        //一进来视角模式
        Cursor.lockState = CursorLockMode.Locked;//视角移动但是不显示鼠标
        Cursor.visible = false;//不显示
        lockMode = true;

        moveStatus = true;
        playerCam = camera.GetComponent<Camera>();
        //视角大小速度
        walkSpeed = speed;
        // With speed 7 this gives 10.5.
        runSpeed = speed * 1.5f;
        player = GetComponent<CharacterController>();
    }


    // Update is called once per frame
    void Update()
    {
        // Reflects the actual cursor state every frame, even while moveStatus is false.
        if (Cursor.lockState == CursorLockMode.Locked)
        {
            lockImage.sprite = lockSp;
        }
        else
        {
            lockImage.sprite = unlockSp;
        }

        

        //检查是否可以产生移动相关效果
        if (moveStatus)
        {
            //开启后使用锁定
            if (canUseLock && Input.GetKeyDown(KeyCode.LeftAlt))
            {
                lockMode = !lockMode;
                if (lockMode)
                {
                    Cursor.lockState = CursorLockMode.Locked;
                    Cursor.visible = false;
                }
                else
                {
                    Cursor.lockState = CursorLockMode.None;//解除锁定
                    Cursor.visible = true;//显示
                }
            }

            // With the cursor unlocked the player neither moves nor looks around.
            if (lockMode)
            {
                var moveX = Input.GetAxis("Horizontal");
                var moveZ = Input.GetAxis("Vertical");

                if (player.isGrounded)
                {
                    // Rebuilding the vector when grounded also zeroes the fallen y, so gravity
                    // accumulation restarts on each landing.
                    playerrun = new Vector3(moveX, 0, moveZ);
                    if (Input.GetKeyDown(KeyCode.Space))
                    {
                        playerrun.y = height;
                    }
                }
                // Gravity is applied even when grounded, so Move keeps pushing the controller down
                // onto the ground.
                playerrun.y -= g * Time.deltaTime;
                // TransformDirection turns the local input into world space, following the body's
                // yaw.
                player.Move(transform.TransformDirection(playerrun * Time.deltaTime * speed));

                //移动速度改变
                if (Input.GetKey(KeyCode.LeftShift))
                {
                    // Holding Shift reapplies the run speed every frame, and releasing it restores
                    // the walk speed; the new speed takes effect from the next frame's Move.
                    speed = runSpeed;
                }
                if (Input.GetKeyUp(KeyCode.LeftShift))
                {
                    speed = walkSpeed;
                }

                //移动相机
                x += Input.GetAxis("Mouse X");
                // Subtracting the vertical delta makes moving the mouse up lower the X angle,
                // which pitches the camera up.
                y -= Input.GetAxis("Mouse Y");
                // The body only yaws, while the camera gets both pitch and yaw in world space.
                transform.eulerAngles = new Vector3(0, x, 0);
                y = Mathf.Clamp(y, -60, 60);
                camera.transform.eulerAngles = new Vector3(y, x, 0);
                // Any leftover local roll is stripped so the view stays level.
                if (camera.transform.localEulerAngles.z != 0)
                {
                    float xx = camera.transform.localEulerAngles.x;
                    float yy = camera.transform.localEulerAngles.y;
                    camera.transform.localEulerAngles = new Vector3(xx, yy, 0);
                }

                //切换凝视模式
                if (Input.GetKeyDown(KeyCode.Tab))
                {
                    if (Input.GetKey(KeyCode.LeftShift))
                    {
                        speed = runSpeed;
                    }
                    if (Input.GetKeyUp(KeyCode.LeftShift))
                    {
                        speed = walkSpeed;
                    }

                    //移动相机
                    x += Input.GetAxis("Mouse X");
                    y -= Input.GetAxis("Mouse Y");
                    transform.eulerAngles = new Vector3(0, x, 0);
                    y = Mathf.Clamp(y, -60, 60);
                    camera.transform.eulerAngles = new Vector3(y, x, 0);
                    if (camera.transform.localEulerAngles.z != 0)
                    {
                        float xx = camera.transform.localEulerAngles.x;
                        float yy = camera.transform.localEulerAngles.y;
                        camera.transform.localEulerAngles = new Vector3(xx, yy, 0);
                    }
                    // Each Tab press flips between zoomed and normal view.
                    stareMode = !stareMode;
                    if (stareMode)
                    {
                        stareImage.sprite = stareSprite;
                        // A narrower field of view of 15 magnifies the view; 60 is the normal
                        // value.
                        playerCam.fieldOfView = 15;
                    }
                    else
                    {
                        stareImage.sprite = normalSprite;
                        playerCam.fieldOfView = 60;
                    }
                }

                // The cursor is re-locked every frame while lockMode is on, so it stays hidden
                // even if something else released it.
                Cursor.lockState = CursorLockMode.Locked;//视角移动但是不显示鼠标
                Cursor.visible = false;
            }
        }

        //移动相机动画
        if (cameraMoveAnim)
        {
            // Glides at 4 units per second; the equality check below succeeds once MoveTowards
            // lands exactly on the target.
            camera.transform.position = Vector3.MoveTowards(camera.transform.position, targetObj.transform.position, Time.deltaTime * 4.0f);

            if (targetObj.transform.position == camera.transform.position)
            {
                cameraMoveAnim = false;
                moveFin = true;
            }
        }

        //返回相机动画
        if (cameraBackAnim)
        {
            camera.transform.position = Vector3.MoveTowards(camera.transform.position, cameraBeforeVec, Time.deltaTime * 4.0f);

            // Ending the return glide is the only place here that sets moveStatus back to true.
            if (cameraBeforeVec == camera.transform.position)
            {
                cameraBackAnim = false;
                moveStatus = true;
                backFin = true;
            }
        }
    }

    /// <summary>
    /// 调节相机位置和朝向
    /// </summary>
    /// <param name="tarCamPos"></param>
    public void moveCam(GameObject tarCamPos)
    {
        // Leaves zoom so the item view uses the normal 60-degree field of view.
        if (stareMode)
        {
            stareMode = false;

            stareImage.sprite = normalSprite;
            playerCam.fieldOfView = 60;
        }
        // Captured before any change, so backCam can restore this exact pose.
        cameraBeforeVec = camera.transform.position;
        cameraBeforeRot = camera.transform.eulerAngles;

        targetObj = tarCamPos;
        // Rotation snaps at once, while position is animated in Update.
        camera.transform.eulerAngles = tarCamPos.transform.eulerAngles;
        // Blocks all movement, look and lock toggling until the return glide finishes.
        moveStatus = false;

        cameraMoveAnim = true;
        backFin = false;
    }

    /// <summary>
    /// 镜头返回
    /// </summary>
    public void backCam()
    {
        // Uses the pose saved by moveCam; the rotation snaps back while Update animates the
        // position toward cameraBeforeVec.
        camera.transform.eulerAngles = cameraBeforeRot;
        cameraBackAnim = true;
        moveFin = false;
    }
}
