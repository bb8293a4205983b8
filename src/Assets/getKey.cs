using UnityEngine;
using UnityEngine.EventSystems;
public class getKey : MonoBehaviour, IPointerClickHandler
{
    public Room7Game room7Game;
    public ItemInteractor interactor;
    /// <summary>
    /// Gives Room7Game its key, re-enables the interactor and hides the key object.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        interactor.enabled = true;
        room7Game.keys = true;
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
