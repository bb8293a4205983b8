using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 房间七　墙上挂钟
/// </summary>
public class Room7Time : MonoBehaviour
{
    //挂钟的多点触控
    public int keyIndex = 0;

    public Room7Game game;
    public ItemInteractor interactor;

    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Runs once: disabling this component stops Update after keyIndex first reaches 2.
        if (keyIndex == 2)
        {
            interactor.enabled = false;
            animator.enabled = true;
            enabled = false;
        }
    }
}
