using UnityEngine;

/// <summary>
/// 房间五　转盘关卡判断
/// </summary>
public class Room5RotaJudge : MonoBehaviour
{
    public Room5Rota room5Rota1;
    public Room5Rota room5Rota2;
    public Room5Rota room5Rota3;
    public Room5Rota room5Rota4;

    public Animator animatorDoor;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame; disabling on success stops repeat calls.
        judgeRota();
    }

    /// <summary>
    /// 检测转盘是否正确
    /// </summary>
    public void judgeRota()
    {
        // All four dials must match at once, indices 2, 2, 0, 2.
        if (room5Rota1.rotaIndex==2&&room5Rota2.rotaIndex==2&& room5Rota3.rotaIndex == 0 && room5Rota4.rotaIndex == 2)
        {
            animatorDoor.enabled = true;
            // Requires an ItemInteractor on this same GameObject.
            gameObject.GetComponent<ItemInteractor>().itemFinished();
            enabled = false;
        }
    }
}
