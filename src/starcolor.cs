/*
 * SetColor sets all four channels of the attached Image's color to 255.
 */
using UnityEngine;
using UnityEngine.UI;

public class starcolor : MonoBehaviour {

    public void SetColor()
    {
        GetComponent<Image>().color = new Color(255, 255, 255, 255);
    }
}
