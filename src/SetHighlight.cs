using UnityEngine;
using UnityEngine.UIElements;

/// <summary>
/// Tints a spell button red when there is enough mana, and white when reset.
/// </summary>
public class SetHighlight : MonoBehaviour
{
    private UnityEngine.UI.Image buttonHighlight;
    private PlayerManager playerController;
    // Start is called before the first frame update
    void Start()
    {
        buttonHighlight = GetComponent<UnityEngine.UI.Image>();
        // Needs a scene object named "Base" with a PlayerManager.
        playerController = GameObject.Find("Base").transform.GetComponent<PlayerManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void setHighLightColor()
    {
        // 20 is the same mana cost that SpellScript takes. Below it the colour stays unchanged.
        if (playerController.getCurrentMana() >= 20)
        {
            buttonHighlight.color = Color.red;
        }
    }
    public void returnHighLightColor() { buttonHighlight.color = Color.white; }
}
