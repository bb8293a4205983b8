using UnityEngine;
using UnityEngine.UI;
public class PlayerWareCount : MonoBehaviour
{
    public int forkCount;
    public int knifeCount;
    public Text forkText;
    public Text knifeText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Labels are refreshed every frame, so other scripts only need to change the counts.
        forkText.text = forkCount.ToString();
        knifeText.text = knifeCount.ToString();
    }
}
