/*
 * On a click, judgeWare checks that every child of allWare holds exactly two items in its
 * tablewareGroup. If so, it starts the animator, hides wareUI and disables this component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 当前刀叉的组合是否正确
/// </summary>
public class tableWareJudge : MonoBehaviour, IPointerClickHandler
{
    public GameObject allWare;
    public Animator animator;
    public GameObject wareUI;
    public void OnPointerClick(PointerEventData eventData)
    {
        if (judgeWare())
        {
            animator.enabled = true;
            wareUI.SetActive(false);
            enabled = false;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public bool judgeWare()
    {
        // Every child of allWare needs a tablewareGroup component; if allWare has no children, the
        // check passes.
        for (int i = 0; i < allWare.transform.childCount; i++)
        {
            if (allWare.transform.GetChild(i).GetComponent<tablewareGroup>().count != 2)
            {
                return false;
            }
        }
        return true;
    }
}
