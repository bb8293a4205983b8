using UnityEngine;
using UnityEngine.EventSystems;
public class PaintingClick : MonoBehaviour,IPointerClickHandler
{
    public Animator animator;
    public GameObject lightObj;
    public void OnPointerClick(PointerEventData eventData)
    {
        // Starts the painting's animator and switches off lightObj.
        animator.enabled = true;
        lightObj.SetActive(false);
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
