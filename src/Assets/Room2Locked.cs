/*
 * Ten-position dial: each button step moves rotaIndex by one and turns the object 36 degrees about
 * z.
 */
using UnityEngine;
using UnityEngine.UI;
public class Room2Locked : MonoBehaviour
{
    public Button leftBtn;
    public Button rightBtn;
    public int rotaIndex;
    // Start is called before the first frame update
    void Start()
    {
        leftBtn.onClick.AddListener(leftTurn);
        rightBtn.onClick.AddListener(rightTurn);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void leftTurn()
    {
        rotaIndex -= 1;
        // Wraps below zero, so a left turn from 0 gives 9, matching the right turn's wrap from 9
        // to 0.
        if(rotaIndex< 0)
        {
            rotaIndex = 9;
        }
        transform.Rotate(new Vector3(0, 0, 36));
    }
    public void rightTurn()
    {
        rotaIndex += 1;
        if (rotaIndex > 9)
        {
            rotaIndex = 0;
        }
        transform.Rotate(new Vector3(0, 0, -36));
    }
}
