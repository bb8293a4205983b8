using UnityEngine;
/// <summary>
/// 房间七游戏主体
/// </summary>
public class Room7Game : MonoBehaviour
{
    //钥匙出现标签
    public bool keys;
    //钥匙物体
    public GameObject keyObj;

    //三把锁的脚本
    public Room7Locked room7Locked1;
    public Room7Locked room7Locked2;
    public Room7Locked room7Locked3;

    //门的动画播放器
    public Animator animatorTar;

    public ItemInteractor itemInteractor1;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The key object is set active again every frame while keys is true.
        if (keys==true)
        {
            keyObj.SetActive(true);
            judgeRota();
        }
    }

    /// <summary>
    /// 检测锁的状态是否正确
    /// </summary>
    public void judgeRota()
    {
        if (keys == true)
        {   //检测是否转到给定数字
            // The three locks must read 6, 8, 7 in that order; each ranges 0..9.
            if (room7Locked1.rotaIndex == 6 && room7Locked2.rotaIndex == 8 && room7Locked3.rotaIndex == 7)
            {
                animatorTar.enabled = true;
                // Disabling here stops Update, so this success block runs once.
                enabled = false;
                itemInteractor1.itemFinished();
                itemInteractor1.enabled = false;
            }
        }
    }
}
