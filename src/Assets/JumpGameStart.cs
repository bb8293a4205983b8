using UnityEngine;
using UnityEngine.EventSystems;
public class JumpGameStart : MonoBehaviour,IPointerClickHandler
{
    public Room6Jump room6;
    /// <summary>
    /// Starts the jump game in room6. passwordJudgeRoom6 enables this component when solved.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        room6.setGameStart();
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
