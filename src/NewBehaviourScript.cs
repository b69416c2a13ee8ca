using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the attached Image when a cooldown starts; the Image is fetched in Awake, which runs when
/// the object is first active, so also inside setCoolDown's SetActive(true).
/// </summary>
public class NewBehaviourScript : MonoBehaviour
{
    private Image image;
    void Awake()
    {
        image = GetComponent<Image>();
    }

    void Update()
    {
    }
    
    public void setCoolDown()
    {
        gameObject.SetActive(true);
        Debug.Log("HAHAHA XD");
        // Lerp clamps its third argument to 1, so this always sets fillAmount to 0.
        image.fillAmount = Mathf.Lerp(1, 0, 2);
    }
}       
