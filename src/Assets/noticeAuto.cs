using UnityEngine;
public class noticeAuto : MonoBehaviour
{
    private float alphaTimer;
    private CanvasGroup canvasGroup;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnEnable()
    {
        // alphaTimer is reset on every enable so the notice fades again each time it is shown.
        canvasGroup = GetComponent<CanvasGroup>();
        alphaTimer = 0;
    }
    // Update is called once per frame
    void Update()
    {
        // Fades from opaque to clear over about 1 s. alpha is set to exactly 0 before the object
        // hides itself.
        alphaTimer += Time.deltaTime;
        canvasGroup.alpha = 1 - alphaTimer;
        if (alphaTimer > 1)
        {
            alphaTimer = 1;
            canvasGroup.alpha = 1 - alphaTimer;
            gameObject.SetActive(false);
        }
    }

}
