using UnityEngine;
using UnityEngine.EventSystems;
public class GetFinalKey : MonoBehaviour,IPointerClickHandler
{
    public FinalDoor finalDoor;
    public GameObject keyUI;
    /// <summary>
    /// Shows the key icon, lets FinalDoor open on click, and hides the pickup so it is taken once.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        keyUI.SetActive(true);
        finalDoor.finalKey = true;
        gameObject.SetActive(false);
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
