using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree;

/// <summary>
/// The player's base: its health and mana with their bars and texts, the click and spell damage, the
/// spell levels bought with gems, and the base's sounds.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public AudioSource[] sounds;
    public int clickDamage, spellDamage;
    public float maxHealth, currentHealth, maxMana, currentMana;
    public bool didLose;
    public GameObject aoeClickObj;
    public int fireLevel, iceLevel, poisenlevel, fieldLevel;
    public Image HealthBar, ManaBar;
    public Text hpText, manaText;
    private SpriteRenderer sprite;

    void Awake()
    {
        // Taken here because GameManager.Start reads sounds and may run before this Start.
        sounds = GetComponentsInChildren<AudioSource>();
    }

    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        // The same keys that GameManager and UpgradeSpell write, so a spell bought stays bought.
        fireLevel = SaveGame.Load<int>("firelevel", fireLevel);
        iceLevel = SaveGame.Load<int>("icelevel", iceLevel);
        poisenlevel = SaveGame.Load<int>("poisenlevel", poisenlevel);
        fieldLevel = SaveGame.Load<int>("fieldlevel", fieldLevel);
        if (SaveGame.Exists("vectorScale"))
            aoeClickObj.transform.localScale = SaveGame.Load<Vector3>("vectorScale");

        currentHealth = maxHealth;
        currentMana = maxMana;
        showHealth();
        showMana();
    }

    public void takeDamage(int damage)
    {
        currentHealth -= damage;
        showHealth();
    }

    /// <summary>
    /// Raises the maximum by amount and fills up to it; called with 0 after every wave to refill.
    /// </summary>
    public void setMaxHealth(float amount)
    {
        maxHealth += amount;
        currentHealth = maxHealth;
        showHealth();
    }

    public void setMaxMana(float amount)
    {
        maxMana += amount;
        currentMana = maxMana;
        showMana();
    }

    public int getClickDamage()
    {
        return clickDamage;
    }

    public float getCurrentMana()
    {
        return currentMana;
    }

    public IEnumerator flashHealEffect()
    {
        sprite.color = Color.green;
        yield return new WaitForSeconds(0.2f);
        sprite.color = Color.white;
    }

    private void showHealth()
    {
        HealthBar.fillAmount = currentHealth / maxHealth;
        hpText.text = "HP: " + currentHealth + "/" + maxHealth;
    }

    private void showMana()
    {
        ManaBar.fillAmount = currentMana / maxMana;
        manaText.text = "MP: " + currentMana + "/" + maxMana;
    }
}
