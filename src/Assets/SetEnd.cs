using UnityEngine;

/// <summary>
/// 玩家进入触发器时结束游戏
/// </summary>
public class SetEnd : MonoBehaviour
{
    public blackCanvas blackCanvas;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Fires on every entry by a Player-tagged collider; needs a trigger collider here.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Player")
        {
            blackCanvas.setGameEnd();
        }
    }
}
