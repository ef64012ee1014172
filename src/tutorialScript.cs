/*
 * Steps through a tutorial: each press of the next button advances a counter, shows that step's
 * text and points to the matching arrow, then hides the tutorial after the fifth step.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorialScript : MonoBehaviour
{
    public GameObject tutorialScreen;
    public GameObject[] arrows;
    public Text popUpTxt;
    public int counter;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// The counter starts at its inspector value; starting from 0, presses one to five use arrows 0
    /// to 4, so at least five arrows are needed.
    /// </summary>
    public void nextBtn()
    {

        counter++;
        switch (counter) {
            case 1:
                tutorialScreen.SetActive(true);
                popUpTxt.text = "To pause the game you can press this button.";
                // All arrows are turned off first so that only the current step's arrow stays
                // visible.
                for (int i = 0; i < arrows.Length; i++)
                {
                    arrows[i].SetActive(false);
                }
                // For step 1 this is arrows[0]; step 5 uses arrows[4].
                arrows[counter-1].SetActive(true);
                break;
        case 2:
               
                popUpTxt.text = "Login using facebook and earn 200 coins.";
                for (int i = 0; i < arrows.Length; i++)
                {
                    arrows[i].SetActive(false);
                }
                arrows[counter-1].SetActive(true);
                break;
        case 3:
               
                popUpTxt.text = "If you hit the bird, you will lose 1 life. ";
                for (int i = 0; i < arrows.Length; i++)
                {
                    arrows[i].SetActive(false);
                }
                arrows[counter-1].SetActive(true);
                break;
        case 4:
              
                popUpTxt.text = "This shows your score.";
                for (int i = 0; i < arrows.Length; i++)
                {
                    arrows[i].SetActive(false);
                }
                arrows[counter-1].SetActive(true);
                break;
        case 5:
             
                popUpTxt.text = "At each 10 score you will earn 50 coins. This shows your total coins.";
                for (int i = 0; i < arrows.Length; i++)
                {
                    arrows[i].SetActive(false);
                }
                arrows[counter-1].SetActive(true);
                break;

            // The sixth press only hides the screen and does not turn off the last arrow; presses
            // past six match no case and do nothing.
            case 6:

                tutorialScreen.SetActive(false);
                break;
                

        }
    }
}
