/*
 * Acts as a slot holding forks or knives. While the mouse hovers over it, a left click moves one
 * item from the player's pool in PlayerWareCount into the slot, up to 3. A right click returns one
 * item to the pool. ChangeTableware then shows one child object per held item.
 */
using UnityEngine;

/// <summary>
/// 刀叉组合
/// </summary>
public class tablewareGroup : MonoBehaviour
{
    public bool fork;
    public int count;
    public PlayerWareCount playerWareCount;
    private void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Caps the slot at 3 items, matching the three children that ChangeTableware toggles.
            if (count < 3)
            {
                if (fork)
                {
                    // Adding an item only works while the player still has one of the matching
                    // kind, so the total between the pool and the slots stays constant.
                    if (playerWareCount.forkCount > 0)
                    {
                        playerWareCount.forkCount--;
                        count++;
                    }
                }
                else
                {
                    if (playerWareCount.knifeCount > 0)
                    {
                        playerWareCount.knifeCount--;
                        count++;
                    }
                }
            }
        }

        if (Input.GetMouseButtonDown(1))
        {
            if (count > 0)
            {
                count--;
                if (fork)
                {
                    playerWareCount.forkCount++;
                }
                else
                {
                    playerWareCount.knifeCount++;
                }
            }
        }

        // Runs on every hovered frame, not only on clicks; the object needs at least three
        // children.
        ChangeTableware();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// 刀叉数量改变
    /// </summary>
    public void ChangeTableware()
    {
        for (int i = 0; i < 3; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }

        // For example, a count of 2 shows children 0 and 1 and leaves child 2 hidden.
        for (int i = 0; i < count; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
