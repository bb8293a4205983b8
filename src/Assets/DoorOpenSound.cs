/*
 * Reacts once when another script enables this door's Animator. Depending on SpecialIndex, it lets
 * the player use locks (2) or shows wareUI (5). It then plays the door sound and disables itself
 * so Update stops polling.
 */
using UnityEngine;
public class DoorOpenSound : MonoBehaviour
{
    private bool openOnce;
    private Animator animator;
    public int SpecialIndex;
    public GameObject wareUI;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(animator.enabled && !openOnce)
        {
            openOnce = true;
            if(SpecialIndex == 2)
            {
                GameObject.FindWithTag("Player").GetComponent<PlayerMove>().canUseLock = true;
            }
            else if (SpecialIndex == 5)
            {
                wareUI.SetActive(true);
            }
            GetComponent<AudioSource>().Play();
            enabled = false;
        }
    }
}
