/*
 * Opens the final door on click once the key has been collected. GetFinalKey sets finalKey. A
 * click then hides the key icon and starts this object's Animator, and three seconds later enables
 * animatorDoor before the component disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
public class FinalDoor : MonoBehaviour, IPointerClickHandler
{
    public bool finalKey;
    public GameObject keyUI;
    public Animator animatorDoor;
    public void OnPointerClick(PointerEventData eventData)
    {
        if (finalKey)
        {
            keyUI.SetActive(false);
            GetComponent<Animator>().enabled = true;
            StartCoroutine(openDoor());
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
    IEnumerator openDoor()
    {
        yield return new WaitForSeconds(3.0f);
        animatorDoor.enabled = true;
        enabled = false;
    }
}
