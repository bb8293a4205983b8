using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 开关：点击后显示密码并播放画的动画
/// </summary>
public class SwitchController : MonoBehaviour,  IPointerClickHandler// 当准备被点击时 
{
    public Animator paintingAnim;
    public GameObject otherSwitch;
    public GameObject passwordObj;
    /// <summary>
    /// One-shot: a disabled behaviour no longer receives pointer clicks from the EventSystem.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        passwordObj.SetActive(true);
        paintingAnim.enabled = true;
        // Needs a MeshRenderer on this object; hiding it leaves the collider in place.
        GetComponent<MeshRenderer>().enabled = false;
        otherSwitch.SetActive(true);
        enabled = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
