using UnityEngine;
using UnityEngine.EventSystems;
public class GetKeyPiece : MonoBehaviour, IPointerClickHandler
{
    public GameObject tarPos;
    public Room7Time room7Time;
    /// <summary>
    /// Shows the placed piece at tarPos, adds one to Room7Time.keyIndex, and hides itself so it
    /// counts once.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        tarPos.SetActive(true);
        room7Time.keyIndex += 1;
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
