/*
 * Acts as one digit wheel of a lock. rotaIndex wraps within 0–9, and each step rotates the wheel
 * 36 degrees about its local Z axis, so ten steps make a full turn. upBtn calls downTurn, which
 * increments, and downBtn calls upTurn, which decrements. Room7Game compares the three wheels
 * against its target digits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/// <summary>
/// 房间七　每一把锁的行为
/// </summary>
public class Room7Locked : MonoBehaviour
{
    public Button upBtn;
    public Button downBtn;
    public int rotaIndex;
    void Start()
    {
        upBtn.onClick.AddListener(downTurn);
        downBtn.onClick.AddListener(upTurn);
    }
    void Update()
    {

    }

    public void upTurn()
    {
        rotaIndex--;
        // Wraps around: 0 goes to 9 here, and 9 goes to 0 in downTurn.
        if (rotaIndex < 0)
            rotaIndex = 9;
        transform.Rotate(new Vector3(0, 0, 36));
    }
    public void downTurn()
    {
        rotaIndex++;
        if (rotaIndex > 9)
            rotaIndex = 0;
        transform.Rotate(new Vector3(0, 0, -36));
    }
}
