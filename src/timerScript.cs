/*
 * Puts a button on cooldown when watchReward is called: it disables and greys the button, sets
 * timeLeft to 60 and shows a countdown in the child Text. Update counts down and, once timeLeft
 * reaches zero, hides the text and restores the white color and interactivity.
 */
using UnityEngine;
using UnityEngine.UI;

public class timerScript : MonoBehaviour
{
    Button button;
    Text text;
    Image image;
    private float currentTime;
    private float timeLeft;
    private bool onCooldown = false;
    void Start()
    {
        button = GetComponent<Button>();
        image = GetComponent<Image>();
        text = GetComponentInChildren<Text>();
    }

    void Update()
    {
        if (onCooldown)
        {
            // Dividing by 60 makes each unit one minute, so a timeLeft of 60 runs out after about
            // 3600 real seconds.
            timeLeft -= Time.deltaTime / 60;
            text.text = Mathf.Round(timeLeft).ToString();
        }
        // This check runs every frame even without a cooldown; timeLeft starts at 0, so the button
        // is enabled from the first frame.
        if (timeLeft <= 0)
        {
            text.enabled = false;
            onCooldown = false;
            image.color = Color.white;
            button.interactable = true;
        }
            
    }

    public void watchReward()
    {
        button.interactable = false;
        image.color = Color.grey;
        timeLeft = 60;
        onCooldown = true;
        text.enabled = true;
    }
}
