using UnityEngine;
using UnityEngine.UI;
public class Room3SpecialFind : MonoBehaviour
{
    public Room3DrawJudge drawJudge;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(findSpecial);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Removing the listeners makes this button count toward drawGet only once.
    /// </summary>
    public void findSpecial()
    {
        drawJudge.drawGet++;
        GetComponent<AudioSource>().Play();
        GetComponent<Button>().onClick.RemoveAllListeners();
        enabled = false;
    }
}
