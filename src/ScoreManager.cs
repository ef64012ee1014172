/*
 * Holds a score and a text field to show it; Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScoreManager : MonoBehaviour
{
    public int score;
    public Text scorevalue;
    void Update()
    {
        
    }
}
