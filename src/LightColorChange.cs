/*
 * Every 0.1 s, steps count from 0 up to 10 and back down and sets the sprite's alpha to 1 -
 * count/10. The sprite fades out and back in over each 2 s cycle.
 */
using UnityEngine;

public class LightColorChange : MonoBehaviour
{
    int count;
    bool isChange;

    void Start()
    {
        InvokeRepeating("TextColorChange", 0.5f, 0.1f);
        
    }

    public void TextColorChange()
    {
        if (!isChange)
        {
            count++;
            // Direction flips when count reaches 10 on the way up and again when it reaches 0 on
            // the way down.
            isChange = count == 10 ? true : false;
        }
        else
        {
            count--;
            isChange = count == 0 ? false : true;

        }
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1 - count / 10.0f);

    }
}
