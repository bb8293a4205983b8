using UnityEngine;

/// <summary>
/// Holds inspector data only; Start and Update are empty.
/// </summary>
public class wayCube : MonoBehaviour
{
    //是否是正确方块
    public bool corrCube;
    //正确方块的顺序
    public int corrIndex;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
