/*
 * A 24-step rotary puzzle: each button press moves rotaIndex by one, turns the object 15 degrees
 * about z and re-checks the solution. Reaching index 18 enables the switch controller, ends the
 * interaction through itemFinished, starts the target animator and disables this component.
 */
using UnityEngine;
using UnityEngine.UI;
public class Room4TreeRota : MonoBehaviour
{
    public Button buttonL;
    public Button buttonR;
    public int rotaIndex;
    public Animator animatorTar;
    public ItemInteractor interactor;
    public SwitchController switchController;
    // Start is called before the first frame update
    void Start()
    {
        buttonL.onClick.AddListener(leftTurn);
        buttonR.onClick.AddListener(rightTurn);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void judgeTurn()
    {
        if(rotaIndex == 18)
        {
            switchController.enabled = true;
            interactor.itemFinished();
            animatorTar.enabled = true;
            enabled = false;
        }
    }
    public void leftTurn()
    {
        rotaIndex -= 1;
        // From 0, six left turns go 0, 23, 22, 21, 20, 19, 18 and solve the puzzle.
        if (rotaIndex < 0)
        {
            rotaIndex = 23;
        }
        transform.Rotate(new Vector3(0, 0, 15));
        judgeTurn();
    }
    public void rightTurn()
    {
        rotaIndex += 1;
        if (rotaIndex > 23)
        {
            rotaIndex = 0;
        }
        transform.Rotate(new Vector3(0, 0, -15));
        judgeTurn();
    }
}
