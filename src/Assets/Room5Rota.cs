/*
 * Turns a dial with two UI buttons. Each press steps rotaIndex with wrap-around inside 0–3 and
 * rotates the object 90 degrees about its local Z axis, so four presses make a full turn.
 * Room5RotaJudge reads rotaIndex from four such dials.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 房间五　转盘
/// </summary>
public class Room5Rota : MonoBehaviour
{
    //左右按钮
    public Button buttonL;
    public Button buttonR;

    //当前转动位置
    public int rotaIndex;
    void Start()
    {
        buttonL.onClick.AddListener(leftTurn);
        buttonR.onClick.AddListener(rightTurn);
    }
    void Update()
    {

    }

    /// <summary>
    /// 确认转盘正确与否，是则关闭脚本
    /// </summary>
    public void judgeTurn()
    {
        if (rotaIndex == 18)
            enabled = false;
    }

    public void leftTurn()
    {
        rotaIndex--;
        // Wraps around: pressing left at 0 gives 3, and pressing right at 3 gives 0.
        if (rotaIndex < 0)
            rotaIndex = 3;
        transform.Rotate(new Vector3(0, 0, 90));
        judgeTurn();
    }
    public void rightTurn()
    {
        rotaIndex++;
        if (rotaIndex > 3)
            rotaIndex = 0;
        transform.Rotate(new Vector3(0, 0, -90));
        judgeTurn();
    }
}
