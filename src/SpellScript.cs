/*
 * Drives one spell button. Pressing it pays 20 mana from the PlayerManager on the object named
 * Base and arms the spell. The next left click spawns the spell prefab at the cursor and starts a
 * cooldown, and Update drains the cooldown overlay until it reaches zero and rearms the button.
 * heal restores health instantly and shares the same cooldown and mana cost, while setScale turns
 * the player's level for the flagged spell type into a size or heal amount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpellScript : MonoBehaviour
{
    private PlayerManager playerController;
    public GameObject spell;
    private Vector3 realPos;
    public Image spellImage, spellCoolDownImage;
    private float spellScale = 1;
    public float aliveTime;
    public bool isOnCooldown;
    public float speed;
    /// <summary>
    /// spellActive means mana is paid and a click will cast; checker stops a second cast in the
    /// same activation. Both are cleared only when the cooldown fill reaches zero.
    /// </summary>
    private bool spellActive = false, checker=false;
    private UnityEngine.UI.Image buttonHighlight;
    public bool ice, fire, poisen, field;
    /// <summary>
    /// Index into playerController.sounds for the cast sound: 4 for fire, 5 for ice, 6 for poison
    /// and 7 for field; it stays 0 when no flag is set.
    /// </summary>
    private int soundNr;
    // Start is called before the first frame update
    void Start()
    {
        buttonHighlight = GetComponent<UnityEngine.UI.Image>();

        spellCoolDownImage.enabled = false;
        playerController = GameObject.Find("Base").transform.GetComponent<PlayerManager>();
        playerController.sounds[1].time = 0.4f;
        if (fire)
        {
            soundNr = 4;
            playerController.sounds[4].time = 0.8f;
        }
        else if (ice)
            soundNr = 5;
        else if(poisen)
            soundNr = 6;
        else if(field)
            soundNr = 7;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && spellActive)
            StartCoroutine(aoeSpell());
        if (isOnCooldown)
            spellCoolDownImage.fillAmount -= Time.deltaTime * speed;
        // Image.fillAmount is clamped to 0..1, so the drain above lands exactly on 0. For example,
        // speed 0.5 empties a full overlay in 2 seconds, after which the overlay is hidden,
        // refilled and the button rearmed.
        if(spellCoolDownImage.fillAmount == 0)
        {
            isOnCooldown = false;
            spellCoolDownImage.enabled = false;
            spellCoolDownImage.fillAmount = 1;
            checker = false;
            spellActive = false;
        }

        // The ice and poison sounds are cut once playback passes 10 seconds.
        if (playerController.sounds[5].isPlaying)
        {
            if (playerController.sounds[5].time > 10f)
                playerController.sounds[5].Stop();
        }
        if (playerController.sounds[6].isPlaying)
        {
            if (playerController.sounds[6].time > 10f)
                playerController.sounds[6].Stop();
        }
    }
    public void setSpell1()
    {
        playerController.sounds[1].Play();
        // The click sound plays even when the spell is already armed or mana is short; only the
        // payment and the arming are guarded.
        if (!spellActive && playerController.currentMana >= 20)
        {
            setHighLightColor();
            playerController.currentMana -= 20;
            playerController.ManaBar.fillAmount = playerController.currentMana / playerController.maxMana;
            playerController.manaText.text = "MP: " + playerController.currentMana + "/" + playerController.maxMana;
            spellActive = true;
        }
    }
    /// <summary>
    /// Runs as a coroutine so the clone can live aliveTime seconds before it is destroyed. The
    /// scale is computed before spawning, so the clone's local scale is multiplied by the current
    /// level value.
    /// </summary>
    IEnumerator aoeSpell()
    {
        if (!checker)
        {
            playerController.sounds[soundNr].Play();
            setScale();
            checker = true;
            setCoolDown();
            returnHighLightColor();
            realPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            GameObject clone = Instantiate(spell, new Vector3(realPos.x, realPos.y, 0), Quaternion.identity);
            clone.transform.localScale *= spellScale;
            spellImage.color = Color.white;
            yield return new WaitForSeconds(aliveTime);
            Destroy(clone);
        }

    }
    public void heal()
    {
        // Needs missing health, no cooldown and the 20 mana that is subtracted below.
        if (playerController.currentHealth < playerController.maxHealth && !isOnCooldown && playerController.currentMana >= 20)
        {
            setScale();
            setCoolDown();
            returnHighLightColor();
            // spellScale is the heal amount here. For example, field level 3 gives 15, so health
            // 90 of 100 becomes 105 and is clamped to 100 below.
            playerController.currentHealth += spellScale;
            if (playerController.currentHealth > playerController.maxHealth) { playerController.currentHealth = playerController.maxHealth; }
            playerController.hpText.text = "HP: " + playerController.currentHealth + "/" + playerController.maxHealth;
            playerController.HealthBar.fillAmount = playerController.currentHealth / playerController.maxHealth;
            playerController.sounds[7].Play();
            // At volume 0.5 the fade takes about 50 steps of 0.1 s, close to the 5 second
            // scheduled end set next.
            StartCoroutine(fadeOut(7, 0.01f));
            playerController.sounds[7].SetScheduledEndTime(AudioSettings.dspTime + 5);
            playerController.currentMana -= 20;
            playerController.ManaBar.fillAmount = playerController.currentMana / playerController.maxMana;
            playerController.manaText.text = "MP: " + playerController.currentMana + "/" + playerController.maxMana;
            playerController.StartCoroutine(playerController.flashHealEffect());
        }
    }
    /// <summary>
    /// Lowers the volume in steps of speed until it drops below one step, then puts the starting
    /// volume back for the next play.
    /// </summary>
    IEnumerator fadeOut(int track, float speed)
    {
        float audioVolume = playerController.sounds[track].volume;
        float startVolume = audioVolume;

        // The loop tests the source's real volume while subtracting from a local copy. The
        // starting volume is restored at the end so the next play is not silent.
        while (playerController.sounds[track].volume >= speed)
        {
            audioVolume -= speed;
            playerController.sounds[track].volume = audioVolume;
            yield return new WaitForSeconds(0.1f);
        }
        playerController.sounds[track].volume = startVolume;
    }
    public void setCoolDown()
    {
        if (!isOnCooldown)
        {
            isOnCooldown = true;
            spellCoolDownImage.enabled = true;
        }
    }
    public void setHighLightColor() { buttonHighlight.color = Color.red; }
    public void returnHighLightColor() { buttonHighlight.color = Color.white; }
    /// <summary>
    /// Flags are checked in the order fire, ice, poison, field. Levels 1..5 give 1..3 in steps of
    /// 0.5 (field gives 5..25 in steps of 5), and any other level leaves spellScale at its previous
    /// value.
    /// </summary>
    public void setScale()
    {
        if (fire)
        {
            if(playerController.fireLevel == 1) { spellScale = 1; }
            else if(playerController.fireLevel == 2) { spellScale = 1.5f; }
            else if (playerController.fireLevel == 3) { spellScale = 2f; }
            else if (playerController.fireLevel == 4) { spellScale = 2.5f; }
            else if (playerController.fireLevel == 5) { spellScale = 3f; }
        }
        else if (ice)
        {
            if(playerController.iceLevel == 1) { spellScale = 1; }
            else if (playerController.iceLevel == 2) { spellScale = 1.5f; }
            else if (playerController.iceLevel == 3) { spellScale = 2f; }
            else if (playerController.iceLevel == 4) { spellScale = 2.5f; }
            else if (playerController.iceLevel == 5) { spellScale = 3f; }
        }
        else if (poisen)
        {
            if(playerController.poisenlevel == 1) { spellScale = 1; }
            else if (playerController.poisenlevel == 2) { spellScale = 1.5f; }
            else if (playerController.poisenlevel == 3) { spellScale = 2f; }
            else if (playerController.poisenlevel == 4) { spellScale = 2.5f; }
            else if (playerController.poisenlevel == 5) { spellScale = 3f; }
        }
        else if (field)
        {
            if(playerController.fieldLevel == 1) { spellScale = 5; }
            else if (playerController.fieldLevel == 2) { spellScale = 10f; }
            else if (playerController.fieldLevel == 3) { spellScale = 15; }
            else if (playerController.fieldLevel == 4) { spellScale = 20; }
            else if (playerController.fieldLevel == 5) { spellScale = 25f; }
        }
    }
}
