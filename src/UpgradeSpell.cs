/*
 * Drives UI buttons that each upgrade one of four spells a single time. Start loads each spell's
 * saved level and looks up the PlayerManager on the object named Base and the GameManager on
 * EventSystem. The upgrade methods use those lookups, so they only work after Start has run. Each
 * upgrade checks gems against that spell's cost and that the button's level matches the player's
 * current level. It then asks the GameManager to apply the upgrade, raises and saves the level,
 * turns this button green and disables it.
 */
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree;
public class UpgradeSpell : MonoBehaviour
{
    private Image image;
    public GameObject yellowImage;
    private GameManager scriptHandler;
    private PlayerManager playerHandler;
    private int tempFirelevel = 0;
    private int tempIcelevel = 0;
    private int tempPoisenlevel = 0;
    private int tempFieldlevel = 0;
    public Button thisButton;
    // Use this for initialization
    void Start()
    {
        // A key is read only if it exists; otherwise the field keeps its default of zero, which is
        // also passed as the fallback to Load.
        if (SaveGame.Exists("firelevel"))
            tempFirelevel = SaveGame.Load<int>("firelevel", tempFirelevel);
        if (SaveGame.Exists("poisenlevel"))
            tempPoisenlevel = SaveGame.Load<int>("poisenlevel", tempPoisenlevel);
        if (SaveGame.Exists("icelevel"))
            tempIcelevel = SaveGame.Load<int>("icelevel", tempIcelevel);
        if (SaveGame.Exists("fieldlevel"))
            tempFieldlevel = SaveGame.Load<int>("fieldlevel", tempFieldlevel);

        image = GetComponent<Image>();
        // GameObject.Find returns null when no object has that name, so a missing Base or
        // EventSystem shows up later as a null reference inside the upgrade methods.
        playerHandler = GameObject.Find("Base").transform.GetComponent<PlayerManager>();
        scriptHandler = GameObject.Find("EventSystem").transform.GetComponent<GameManager>();
    }

    public void upgradeFireSpell(int level)
    {
        // A button for level 2 passes only while fireLevel is 2; after the upgrade fireLevel is 3,
        // so that button can no longer apply. This method only compares gems and subtracts none
        // itself.
        if (scriptHandler.Gems >= scriptHandler.fireCost && level == playerHandler.fireLevel)
        {
            scriptHandler.upgradeAOESpell1();
            playerHandler.fireLevel += 1;
            // Saving under this key is what lets Start read the level back on a later run.
            SaveGame.Save<int>("firelevel", playerHandler.fireLevel);
            image.color = Color.green;
            if (yellowImage != null)
                yellowImage.SetActive(true);
            thisButton.interactable = false;
        }
    }

    public void upgradeIceSpell(int level)
    {
        if (scriptHandler.Gems >= scriptHandler.iceCost && level == playerHandler.iceLevel)
        {
            // Ice is routed to the GameManager's third AOE upgrade and poison to the second, so
            // the method numbers do not follow the order used here.
            scriptHandler.upgradeAOESpell3();
            playerHandler.iceLevel += 1;
            SaveGame.Save<int>("icelevel", playerHandler.iceLevel);
            image.color = Color.green;
            if (yellowImage != null)
                yellowImage.SetActive(true);
            thisButton.interactable = false;
        }
    }

    public void upgradePoisenSpell(int level)
    {
        if (scriptHandler.Gems >= scriptHandler.poisenCost && level  == playerHandler.poisenlevel )
        {
            scriptHandler.upgradeAOESpell2();
            playerHandler.poisenlevel += 1;
            SaveGame.Save<int>("poisenlevel", playerHandler.poisenlevel);
            image.color = Color.green;
            if (yellowImage != null)
                yellowImage.SetActive(true);
         thisButton.interactable = false;
        }
    }

    public void upgradeFieldSpell(int level)
    {
        // The field spell is gated by healCost rather than by a cost named after the field.
        if (scriptHandler.Gems >= scriptHandler.healCost && level == playerHandler.fieldLevel)
        {
            scriptHandler.upgradeAOESpell4();
            playerHandler.fieldLevel += 1;
            SaveGame.Save<int>("fieldlevel", playerHandler.fieldLevel);
            image.color = Color.green;
            if (yellowImage != null)
                yellowImage.SetActive(true);
            thisButton.interactable = false;
        }
    }
}
