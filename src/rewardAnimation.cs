using UnityEngine;

/// <summary>
/// Toggles a panel: the first call slides it in, the next slides it out, and so on.
/// </summary>
public class rewardAnimation : MonoBehaviour
{
    private Animation anim;
    private bool isOn;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void startAnim()
    {
        // isOn starts false, so the first call always plays slideAnimation.
        if (!isOn)
        {
            anim.Play("slideAnimation");
            isOn = true;
        }
        else
        {
            anim.Play("slideOut");
            isOn = false;
        }
    }
}
