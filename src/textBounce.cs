/*
 * Caches the attached Text component and its starting font size when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class textBounce : MonoBehaviour
{
    Text text;
    float currentSize;
    void Start()
    {
        text = GetComponent<Text>();
        currentSize = text.fontSize;
    }
    void Update()
    {
    }

    public void bounce()
    {
       
    }
}
