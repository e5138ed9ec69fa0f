/*
 * Blinks a red UI Text by switching its alpha between 0 and 1 every 0.8 s, starting 0.5 s after
 * Start.
 */
using UnityEngine.UI;
using UnityEngine;

public class ColorChange : MonoBehaviour
{
    bool isRed;
    
    void Start()
    {
        InvokeRepeating("TextColorChange", 0.5f, 0.8f);
        // Starting true makes the first call hide the text.
        isRed = true;
    }

    public void TextColorChange()
    {
        if(isRed)
        {
            GetComponent<Text>().color = new Color(1, 0, 0, 0);
            isRed = false;
        }
        else
        {
            GetComponent<Text>().color = new Color(1, 0, 0, 1);
            isRed = true;
        }
        
    }
}
