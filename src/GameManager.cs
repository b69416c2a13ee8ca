/*
 * Runs the between-wave economy and saved progress. Start reads upgrade levels, costs, currencies,
 * volume settings and player stats from SaveGame keys, then rebuilds the labels and the spell
 * inventory from them. While the WaveSpawner reports a wave in progress, Update counts objects
 * tagged "Enemy" and ends the wave as a win when none remain, or as a loss when the
 * PlayerManager's health drops to zero; either way it reveals the menu buttons and saves progress.
 * The public upgrade methods spend Money or Gems, raise a stat or level, raise the next price and
 * save every changed value at once. Start must run before any other method, because it caches
 * playerController and fills sounds, which every other method indexes by position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using BayatGames.SaveGameFree;

public class GameManager : MonoBehaviour
{
    public int enemysAlive;
    public GameObject btnNextWave, spellBtn, btnUpgradeMenu, weaponBullet;
    public WaveSpawner waveSpawn;
    private int startingMoney;



    /// <summary>
    /// Soft currency for stat and weapon upgrades. Start always replaces this default with the
    /// saved "money" value, or with 100 on the first run, and both wave-end branches save it.
    /// </summary>
    public int Money = 100;
    /// <summary>
    /// Currency for the four spell purchases. Start overwrites it from the "gems" key, and Update
    /// adds 5 after every fifth counted win.
    /// </summary>
    public int Gems = 5;
    public Text moneyText;

    public GameObject[] spellSlots;
    private CoolDown setCoolDown;
    public GameObject[] upgradesLinesSpell1;
    public GameObject[] upgradesLinesSpell2;
    public GameObject[] upgradesLinesSpell3;

    /// <summary>
    /// Purchase counters, one per spell plus the weapon, each mirrored to its own save key. Start
    /// treats any spell counter of 1 or more as owned and rebuilds that spell's panel; the weapon
    /// counter decides whether the bullet is active.
    /// </summary>
    private int tempFirelevel, tempPoisenlevel, tempIcelevel, tempFieldlevel, tempWeaponLevel = 0;



    /// <summary>
    /// Starting prices, replaced in Start by saved values when their keys exist. Each purchase
    /// raises its price by a fixed step: health and mana +2, click damage +3, spell damage +4,
    /// weapon and AOE +5.
    /// </summary>
    private int healthCost = 25;
    private int manaCost = 25;
    private int clickDmgCost = 25;
    private int spellDmgCost = 50;
    private int weaponCost = 100;
    private int aoeCost = 100;

    /// <summary>
    /// Gem prices for the four spells. Each starts at 5 and rises by 5 per purchase, so the third
    /// fire purchase costs 15 gems.
    /// </summary>
    public int fireCost = 5;
    public int iceCost = 5;
    public int poisenCost = 5;
    public int healCost = 5;
    public Text gemText, spellText, clickText, hpText, manaText, aoeText;

    private PlayerManager playerController;
    /// <summary>
    /// Replaced in Start by the child AudioSources in hierarchy order, so at least six children are
    /// needed. Indices 0, 1 and 3 follow the music slider, 2 and 4 follow the effects slider, and 5
    /// is played only on a loss.
    /// </summary>
    public AudioSource[] sounds;
    /// <summary>
    /// Queue of spell prefabs waiting to be instantiated. updateInventory consumes index 0, and
    /// every caller adds an entry just before calling it.
    /// </summary>
    public List<GameObject> spellPanels;
    /// <summary>
    /// Indices 0 to 3 match upgradeAOESpell1 to upgradeAOESpell4 and the fire, poison, ice and
    /// field counters.
    /// </summary>
    public GameObject[] spellPrefabs;
    public GameObject spellInventory;
    public int testenemysAlive;


    public Text upgradeWeaponText;
    /// <summary>
    /// Once AOELvl reaches 25, upgradeAOEclick only relabels the button as MAX and charges nothing.
    /// </summary>
    private int maxAoeLvl = 25;
    private int AOELvl;
    /// <summary>
    /// Set to 0.05 on the first AOE purchase and raised by 0.01 on each later one. From level 2 on,
    /// the running value is added to the click object's scale, so levels 2 and 3 add 0.06 and then
    /// 0.07 per axis.
    /// </summary>
    public float aoeClickScale = 0f;


    public GameObject IAPButton, OptionButton;
    public Button btnMute;
    public Sprite mute;
    public Sprite unmute;
    [SerializeField]
    private bool isMuted = false;


    public Text hpCostText, manaCostText, clickDmgCostText,
        spellDmgCostText, weaponCostText, aoeCostText;

    /// <summary>
    /// Counts finished waves, won or lost. At 5 it calls adManager.GameOver and drops back to 0,
    /// and it is saved after every wave end.
    /// </summary>
    public int showAd = 0;
    /// <summary>
    /// Counts only won waves that pay rewards. At 5 it grants 5 gems and resets, so gems arrive
    /// every fifth such win.
    /// </summary>
    private int diamondRound = 0;
    /// <summary>
    /// Defaults to true, so a save with no "firstTimeGems" key takes the seeding branch in Start
    /// that writes 5 gems and 100 money.
    /// </summary>
    private bool firstTimeGems = true;
    private GoogleAds adManager;


    public Slider volumeSlider;
    public Slider fxVolumeSlider;

    [SerializeField]
    private float musicVolumeValue;
    [SerializeField]
    private float effectVolumeValue;


    [SerializeField]
    private GameObject upgradeMenu, spellMenu;

    public GameObject RewardButton;
    public GameObject spellPanel;

    void Start()
    {
        // Read before anything else; it decides further down whether the currencies are seeded or
        // loaded.
        firstTimeGems = SaveGame.Load<bool>
                ("firstTimeGems", firstTimeGems);


        // Replaces any reference set in the inspector, so a WaveSpawner must sit on this same
        // GameObject.
        waveSpawn = this.GetComponent<WaveSpawner>();

        // LOAD ALL SAVES
        if (SaveGame.Exists("firelevel"))
            tempFirelevel = SaveGame.Load<int>("firelevel", tempFirelevel);
        // Each key is read only when it exists, so a missing key leaves the field at its
        // initializer or inspector value.
        if (SaveGame.Exists("poisenlevel"))
            tempPoisenlevel = SaveGame.Load<int>("poisenlevel", tempPoisenlevel);
        if (SaveGame.Exists("icelevel"))
            tempIcelevel = SaveGame.Load<int>("icelevel", tempIcelevel);
        if (SaveGame.Exists("fieldlevel"))
            tempFieldlevel = SaveGame.Load<int>("fieldlevel", tempFieldlevel);
        if (SaveGame.Exists("weaponlevel"))
            tempWeaponLevel = SaveGame.Load<int>("weaponlevel", tempWeaponLevel);
        if (SaveGame.Exists("aoelevel"))
            AOELvl = SaveGame.Load<int>("aoelevel", AOELvl);
        if (SaveGame.Exists("healthCost"))
            healthCost = SaveGame.Load<int>("healthCost", healthCost);
        if (SaveGame.Exists("manaCost"))
            manaCost = SaveGame.Load<int>("manaCost", manaCost);
        if (SaveGame.Exists("clickDmgCost"))
            clickDmgCost = SaveGame.Load<int>("clickDmgCost", clickDmgCost);
        if (SaveGame.Exists("spellDmgCost"))
            spellDmgCost = SaveGame.Load<int>("spellDmgCost", spellDmgCost);
        if (SaveGame.Exists("weaponCost"))
            weaponCost = SaveGame.Load<int>("weaponCost", weaponCost);
        if (SaveGame.Exists("aoeCost"))
            aoeCost = SaveGame.Load<int>("aoeCost", aoeCost);
        if (SaveGame.Exists("showAd"))
            showAd = SaveGame.Load<int>("showAd", showAd);
        if (SaveGame.Exists("healCost"))
            healCost = SaveGame.Load<int>("healCost", healCost);
        if (SaveGame.Exists("fireCost"))
            fireCost = SaveGame.Load<int>("fireCost", fireCost);
        if (SaveGame.Exists("iceCost"))
            iceCost = SaveGame.Load<int>("iceCost", iceCost);
        if (SaveGame.Exists("poisenCost"))
            poisenCost = SaveGame.Load<int>("poisenCost", poisenCost);

        // Volume values load here, but the sliders and sources only receive them later, through
        // setStartMusicVolume.
        if (SaveGame.Exists("musicVolume"))
            musicVolumeValue = SaveGame.Load<float>("musicVolume", musicVolumeValue);
            
        if (SaveGame.Exists("isMuted"))
            isMuted = SaveGame.Load<bool>("isMuted", isMuted);

        if (SaveGame.Exists("effectVolume"))
            effectVolumeValue = SaveGame.Load<float>("effectVolume", effectVolumeValue);




        // Needs a GameObject named "Base" carrying a PlayerManager; the stat loads and labels
        // below depend on it.
        playerController = GameObject.Find("Base").transform.GetComponent<PlayerManager>();

        // SET TEXTFIELDS
        spellDmgCostText.text = "x" + spellDmgCost;
        // Price labels read "x" plus the number, e.g. "x100" for a fresh weapon price.
        weaponCostText.text = "x" + weaponCost;
        hpCostText.text = "x" + healthCost;
        manaCostText.text = "x" + manaCost;
        clickDmgCostText.text = "x" + clickDmgCost;
        aoeCostText.text = "x" + aoeCost;

        adManager = this.GetComponent<GoogleAds>();

        

        // A saved weapon level of 1 or more reactivates the bullet and relabels the button with
        // the level.
        if (tempWeaponLevel > 0)
        {
            upgradeWeaponText.text = "UPGRADE WEAPON(<b><color=yellow>" + tempWeaponLevel + "</color></b>)";
            weaponBullet.SetActive(true);
            // Each level bought added 1 damage, so the saved level restores it.
            weaponBullet.GetComponent<Bullet>().damage += tempWeaponLevel;
        }
        else
        {
            upgradeWeaponText.text = "UNLOCK WEAPON";
            weaponBullet.SetActive(false);
        }

        // Update texts
        if (AOELvl > 0)
            aoeText.text = "UPGRADE AOECLICK (<b><color=yellow>" + AOELvl + "</color></b>)";
        else
            aoeText.text = "UNLUCK AOECLICK";

        // LOAD SPELLDMG
        if (SaveGame.Exists("spellDamage"))
        {
            // Player stats are written straight into the PlayerManager, so the labels further down
            // show the saved values.
            playerController.spellDamage = SaveGame.Load<int>("spellDamage", playerController.spellDamage);
        }
        // LOAD CLICKDMG
        if (SaveGame.Exists("clickDamage"))
            playerController.clickDamage = SaveGame.Load<int>("clickDamage", playerController.clickDamage);
        // LOAD MAXHEALTH
        if (SaveGame.Exists("maxHealth"))
            playerController.maxHealth = SaveGame.Load<float>("maxHealth", playerController.maxHealth);
        // LOAD MAXMANA
        if (SaveGame.Exists("maxMana"))
            playerController.maxMana = SaveGame.Load<float>("maxMana", playerController.maxMana);

        // LOAD AOE
        if (SaveGame.Exists("aoeClickScale"))
            aoeClickScale = SaveGame.Load<float>("aoeClickScale", aoeClickScale);
        // Check what spells you have
        if (tempFirelevel >= 1)
        {
            // Each owned spell is queued and instantiated at once, so spellPanels is empty again
            // before the next check. Panels appear in fire, poison, ice, field order.
            spellPanels.Add(spellPrefabs[0]);
            updateInventory();
            Debug.Log("Ta till eld ");
        }
        if (tempPoisenlevel >= 1)
        {
            spellPanels.Add(spellPrefabs[1]);
            updateInventory();
            Debug.Log("Ta till eld poisen");
        }
        if (tempIcelevel >= 1)
        {
            spellPanels.Add(spellPrefabs[2]);
            updateInventory();
            Debug.Log("Ta till eld is");
        }
        if (tempFieldlevel >= 1)
        {
            spellPanels.Add(spellPrefabs[3]);
            updateInventory();
            Debug.Log("Ta till eld heal");
        }

        // Log output only; it changes no state.
        Debug.Log("Fire level: " + tempFirelevel);
        Debug.Log("Poisen level: " + tempPoisenlevel);
        Debug.Log("Ice level: " + tempIcelevel);
        Debug.Log("Heal level: " + tempFieldlevel);
        Debug.Log("Antal ljud:" + playerController.sounds.Length);

        if (AOELvl > 0)
            aoeText.text = "UPGRADE AOECLICK (<b><color=yellow>" + AOELvl + "</color></b>)";
        aoeCostText.text = "x" + aoeCost;
        // Labels show the current stat, e.g. "CLICKDAMAGE +1 (3)" for a click damage of 3.
        spellText.text = "SPELLDAMAGE +1 (<b><color=yellow>" + playerController.spellDamage + "</color></b>)";
        clickText.text = "CLICKDAMAGE +1 (<b><color=yellow>" + playerController.clickDamage + "</color></b>)";
        hpText.text = "HEALTH +2 (<b><color=red>" + playerController.maxHealth + "</color></b>)";
        manaText.text = "MANA +5 (<b><color=blue>" + playerController.maxMana + "</color></b>)";

        // First run: saves 5 gems and 100 money, reads them back, and saves firstTimeGems as false
        // so later runs take the else branch.
        if(firstTimeGems)
        {
            Gems = 5;
            SaveGame.Save<int>("gems", 5);
            Gems = SaveGame.Load<int>("gems", Gems);
            firstTimeGems = false;
            SaveGame.Save<bool>("firstTimeGems", firstTimeGems);
            Money = 100;
            SaveGame.Save<int>("money", 100);
            Money = SaveGame.Load<int>("money", Money);


        }
        else
        { 
            // Later runs read both currencies from their keys, keeping the field defaults if a key
            // is absent.
            Gems = SaveGame.Load<int>("gems", Gems);
            Money = SaveGame.Load<int>("money", Money);
        }


        moneyText.text = "x" + Money;
        gemText.text = "x" + Gems;


        // sounds must be filled before setStartMusicVolume and the Play calls below, which index
        // into it.
        sounds = this.GetComponentsInChildren<AudioSource>();
        setStartMusicVolume();
        sounds[1].Play();
        // Moves sounds[2], the menu click sound, to a playback position of 0.4 seconds.
        sounds[2].time = 0.4f;

        // Loaded without an Exists check; the default of 0 is passed as the fallback.
        diamondRound = SaveGame.Load<int>("diamondRound", diamondRound);

        Debug.Log("Test logg");

        // Both methods read the sliders that setStartMusicVolume just filled, apply them and save
        // them back under their keys.
        fxVolume();
        musicVolume();
        // Applies the loaded mute state to the global listener and the mute button's sprite.
        setStartVolume();


    }

    void Update()
    {
        // All wave-end logic is gated on isGameOn, and both branches clear it, so each wave ends
        // only once.
        if (waveSpawn.isGameOn)
        {
            // Scans the scene for "Enemy" tags every frame while a wave runs.
            testenemysAlive = GameObject.FindGameObjectsWithTag("Enemy").Length;

            // The win check runs first, so a frame where no enemies remain is handled here even if
            // health has also hit zero.
            if (testenemysAlive <= 0) // team won
            {
                btnNextWave.SetActive(true);
                btnUpgradeMenu.SetActive(true);
                spellBtn.SetActive(true);
                RewardButton.SetActive(true);
                spellPanel.SetActive(false);
                OptionButton.SetActive(true);

                // Progress is saved at the end of every wave, so a restart resumes from this
                // point.
                SaveGame.Save<int>("money", Money);
                SaveGame.Save<int>("wave", waveSpawn.currentWave);

                // The same methods upgradeHealth and upgradeMana call with 2 and 5, called here
                // with 0 at wave end.
                playerController.setMaxMana(0f);
                playerController.setMaxHealth(0f);

                // FindGameObjectWithTag returns a single object, so only one object per spell tag
                // is removed here.
                GameObject temp = GameObject.FindGameObjectWithTag("AOESpell1");
                Destroy(temp);
                temp = GameObject.FindGameObjectWithTag("AOESpell2");
                Destroy(temp);
                temp = GameObject.FindGameObjectWithTag("AOESpell3");
                Destroy(temp);
                temp = GameObject.FindGameObjectWithTag("AOESpell4");
                Destroy(temp);

                // Win music and the reward counters apply only while playerController.didLose is
                // not true.
                if (playerController.didLose != true)
                {
                    //WON SOUNDS
                    sounds[0].Stop();
                    // sounds[3] starts 0.2 seconds after sounds[0] stops, and sounds[1] follows at
                    // 8 seconds.
                    sounds[3].PlayDelayed(0.2f);
                    sounds[1].PlayDelayed(8f);



                    showAd += 1;
                    // diamondRound is saved on every win, so the gem countdown survives a restart.
                    diamondRound += 1;
                    SaveGame.Save<int>("diamondRound", diamondRound);
                    // DIAMOND REWARD
                    if (diamondRound >= 5)
                    {
                        // Example: the fifth counted win brings diamondRound to 5, adds 5 gems,
                        // saves them and resets the counter to 0.
                        Gems += 5;
                        SaveGame.Save<int>("gems", Gems);
                        gemText.text = "x" + Gems;
                        diamondRound = 0;
                        SaveGame.Save<int>("diamondRound", diamondRound);
                    }
                }


                // if 5 rounds has passed
                if (showAd >= 5)
                {
                    // Fires on every fifth wave end, counting wins and losses together.
                    adManager.GameOver();
                    showAd = 0;
                    Debug.Log(showAd);
                }
                SaveGame.Save<int>("showAd", showAd);

                // Clearing isGameOn stops Update from taking this branch again next frame.
                waveSpawn.isGameOn = false;

            }
            else if (playerController.currentHealth <= 0) // team lose
            {
                // Marks the loss on the PlayerManager; the win branch checks this flag before
                // paying rewards.
                playerController.didLose = true;

                btnNextWave.SetActive(true);
                btnUpgradeMenu.SetActive(true);
                spellBtn.SetActive(true);
                RewardButton.SetActive(true);
                spellPanel.SetActive(false);
                OptionButton.SetActive(true);
                // The wave number saved on a loss is one less than the wave that was being played.
                waveSpawn.currentWave -= 1;

                SaveGame.Save<int>("money", Money);
                SaveGame.Save<int>("wave", waveSpawn.currentWave);

                playerController.setMaxMana(0f);
                playerController.setMaxHealth(0f);



                GameObject temp = GameObject.FindGameObjectWithTag("AOESpell1");
                Destroy(temp);
                temp = GameObject.FindGameObjectWithTag("AOESpell2");
                Destroy(temp);
                temp = GameObject.FindGameObjectWithTag("AOESpell3");
                Destroy(temp);
                temp = GameObject.FindGameObjectWithTag("AOESpell4");
                Destroy(temp);

                sounds[0].Stop();
                sounds[5].PlayDelayed(0.2f);
                sounds[1].PlayDelayed(8f);

                waveSpawn.isGameOn = false;
                // Only the loss branch calls stopWave on the spawner.
                waveSpawn.stopWave();
                // Losses also count toward the five-wave GameOver call.
                showAd += 1;

                // if 5 rounds has passed
                if (showAd >= 5)
                {
                    adManager.GameOver();
                    showAd = 0;
                    Debug.Log(showAd);
                }
                SaveGame.Save<int>("showAd", showAd);
            }

        }

        

    }

    /// <summary>
    /// The purchase sound plays before the money check, so it also plays when the player cannot
    /// afford the upgrade.
    /// </summary>
    public void upgradeClickDamage(int upgrade)
    {
        sounds[4].Play();
        if (Money >= clickDmgCost)
        {
            playerController.clickDamage += 1;
            Money -= clickDmgCost;
            moneyText.text = "x" + Money;
            clickText.text = "CLICKDAMAGE +1 (<b><color=yellow>" + playerController.clickDamage + "</color></b>)";

            // Example: prices go 25, then 28, then 31 over successive purchases.
            clickDmgCost += 3;
            clickDmgCostText.text = "x" + clickDmgCost;


            SaveGame.Save<int>("clickDmgCost", clickDmgCost);
            SaveGame.Save<int>("clickDamage", playerController.clickDamage);
            SaveGame.Save<int>("money", Money);
            
        }

    }

    public void refreshMoney()
    {
        moneyText.text = "x" + Money;
    }
    public void isOnlickUpgradeMenu()
    {
        sounds[2].Play();
    }
    public void isOnClickSpellMenu()
    {
        sounds[2].Play();
    }

    /// <summary>
    /// Reads the level back from the save before deciding, so a stored level beats the in-memory
    /// counter.
    /// </summary>
    public void upgradeWeapon()
    {
        sounds[4].Play();
        tempWeaponLevel = SaveGame.Load<int>("weaponlevel", tempWeaponLevel);

        // A first purchase also activates the bullet. Otherwise both branches do the same work: +1
        // level, +1 bullet damage, +5 price.
        if (tempWeaponLevel <= 0)
        {


            if (Money >= weaponCost)
            {
                tempWeaponLevel += 1;
                Money -= weaponCost;

                weaponCost += 5;

                // Bullet damage grows by exactly 1 per level, which is what Start relies on when
                // it adds the saved level back.
                weaponBullet.GetComponent<Bullet>().damage += 1;

                moneyText.text = "x" + Money;
                // Save weaponCost perm
                SaveGame.Save<int>("weaponCost", weaponCost);
                SaveGame.Save<int>("money", Money);
                SaveGame.Save<int>("weaponlevel", tempWeaponLevel);


                upgradeWeaponText.text = "UPGRADE WEAPON(<b><color=yellow>" + tempWeaponLevel + "</color></b>)";
                weaponCostText.text = "x" + weaponCost;
                weaponBullet.SetActive(true);
            }

        }
        else
        {
            if (Money >= weaponCost)
            {
                tempWeaponLevel += 1;
                Money -= weaponCost;

                weaponBullet.GetComponent<Bullet>().damage += 1;
                weaponCost += 5;
                weaponCostText.text = "x" + weaponCost;
                upgradeWeaponText.text = "UPGRADE WEAPON(<b><color=yellow>" + tempWeaponLevel + "</color></b>)";
                moneyText.text = "x" + Money;

                SaveGame.Save<int>("weaponCost", weaponCost);
                SaveGame.Save<int>("money", Money);
                SaveGame.Save<int>("weaponlevel", tempWeaponLevel);

            }
        }
    }

    /// <summary>
    /// Also reloads its level from the save before deciding between first purchase, upgrade and
    /// MAX.
    /// </summary>
    public void upgradeAOEclick()
    {
        // try load to be sure ( fixing bugs not anti-cheat)
        AOELvl = SaveGame.Load<int>("aoelevel", AOELvl);

        sounds[4].Play();
        if (AOELvl <= 0)
        {
            // då är den under i levels och är laga för köp
            if (Money >= aoeCost)
            {
                // The first purchase sets the scale to 0.05 and saves it, but does not change the
                // click object's localScale.
                aoeClickScale = 0.05f;
                AOELvl = 1;
                Money -= aoeCost;


                aoeCost += 5;
                SaveGame.Save<int>("aoeCost", aoeCost);
                SaveGame.Save<int>("money", Money);
                SaveGame.Save<int>("aoelevel", AOELvl);
                SaveGame.Save<float>("aoeClickScale", aoeClickScale);


                aoeText.text = "UPGRADE AOECLICK (<b><color=yellow>" + AOELvl + "</color></b>)";
                aoeCostText.text = "x" + aoeCost;
                moneyText.text = "x" + Money;

                if (AOELvl == maxAoeLvl) // Ändrar till max
                {
                    aoeText.text = "UPGRADE AOECLICK <b><color=yellow>MAX</color></b>";
                }

            }
        }
        else if (AOELvl < maxAoeLvl)
        {
            if (Money >= aoeCost)
            {
                Money -= aoeCost;

                aoeCost += 5;
                AOELvl += 1;

                SaveGame.Save<int>("money", Money);
                SaveGame.Save<int>("aoeCost", aoeCost);

                // The increment grows each time, so the scale gained per level grows too: 0.06 at
                // level 2, then 0.07 at level 3.
                aoeClickScale += 0.01f;

                aoeCostText.text = "x" + aoeCost;

                aoeText.text = "UPGRADE AOECLICK (<b><color=yellow>" + AOELvl + "</color></b>)";

                SaveGame.Save<int>("aoelevel", AOELvl);
                SaveGame.Save<float>("aoeClickScale", aoeClickScale);

                // Add sizeval to aoe
                playerController.aoeClickObj.transform.localScale += new Vector3(aoeClickScale, aoeClickScale, aoeClickScale);

                // The resulting scale is saved under the "vectorScale" key.
                SaveGame.Save<Vector3>("vectorScale", playerController.aoeClickObj.transform.localScale);
                moneyText.text = "x" + Money;

            }
        }
        else
        {
            aoeText.text = "UPGRADE AOECLICK <b><color=yellow>MAX</color></b>";
        }
    }

    /// <summary>
    /// Instantiates the first queued prefab under spellInventory and removes it from the queue; the
    /// queue must not be empty.
    /// </summary>
    private void updateInventory()
    {
        GameObject temp = Instantiate(spellPanels[0]);
        temp.transform.SetParent(spellInventory.transform);
        spellPanels.RemoveAt(0);
    }

    /// <summary>
    /// Decides on a first purchase from playerController.fireLevel, not from tempFirelevel. Only a
    /// first purchase queues and instantiates the fire panel; both paths charge gems, raise the
    /// price by 5 and save.
    /// </summary>
    public void upgradeAOESpell1()
    {
        if (playerController.fireLevel == 0)
        {
            if (Gems >= fireCost)
            {
                sounds[4].Play();
                spellPanels.Add(spellPrefabs[0]);
                Gems -= fireCost;

                fireCost += 5;
                SaveGame.Save<int>("fireCost", fireCost);
                SaveGame.Save<int>("gems", Gems);

                gemText.text = "x" + Gems;
                tempFirelevel++;
                SaveGame.Save<int>("firelevel", tempFirelevel);
                updateInventory();
            }
        }
        else
        {
            if (Gems >= fireCost)
            {
                sounds[4].Play();
                Gems -= fireCost;
                fireCost += 5;
                SaveGame.Save<int>("fireCost", fireCost);

                tempFirelevel++;
                SaveGame.Save<int>("firelevel", tempFirelevel);

                SaveGame.Save<int>("gems", Gems);

                gemText.text = "x" + Gems;
            }
        }

    }


    /// <summary>
    /// Same pattern as upgradeAOESpell1, for the poison slot: spellPrefabs[1], poisenCost and
    /// "poisenlevel".
    /// </summary>
    public void upgradeAOESpell2()
    {
        if (playerController.poisenlevel == 0)
        {
            if (Gems >= poisenCost)
            {
                sounds[4].Play();
                spellPanels.Add(spellPrefabs[1]);
                Gems -= poisenCost;

                tempPoisenlevel++;
                SaveGame.Save<int>("poisenlevel", tempPoisenlevel);

                poisenCost += 5;
                SaveGame.Save<int>("poisenCost", poisenCost);

                SaveGame.Save<int>("gems", Gems);

                gemText.text = "x" + Gems;
                updateInventory();
            }
        }
        else
        {

            if (Gems >= poisenCost)
            {
                sounds[4].Play();
                Gems -= poisenCost;
                poisenCost += 5;
                SaveGame.Save<int>("poisenCost", poisenCost);
                tempPoisenlevel++;
                SaveGame.Save<int>("poisenlevel", tempPoisenlevel);
                SaveGame.Save<int>("gems", Gems);
                gemText.text = "x" + Gems;
            }
        }
    }

    /// <summary>
    /// Same pattern for the ice slot, using spellPrefabs[2], iceCost and "icelevel".
    /// </summary>
    public void upgradeAOESpell3()
    {
        if (playerController.iceLevel == 0)
        {
            if (Gems >= iceCost)
            {
                tempIcelevel++;
                SaveGame.Save<int>("icelevel", tempIcelevel);
                sounds[4].Play();
                spellPanels.Add(spellPrefabs[2]);
                Gems -= iceCost;

                iceCost += 5;
                SaveGame.Save<int>("iceCost", iceCost);

                SaveGame.Save<int>("gems", Gems);

                gemText.text = "x" + Gems;
                updateInventory();
            }
        }
        else
        {
            if (Gems >= iceCost)
            {
                sounds[4].Play();
                Gems -= iceCost;
                iceCost += 5;
                SaveGame.Save<int>("iceCost", iceCost);

                tempIcelevel++;
                SaveGame.Save<int>("icelevel", tempIcelevel);

                SaveGame.Save<int>("gems", Gems);

                gemText.text = "x" + Gems;
            }
        }
    }

    /// <summary>
    /// Field spell: a first purchase, judged by playerController.fieldLevel, queues
    /// spellPrefabs[3]; every purchase charges healCost and raises it by 5.
    /// </summary>
    public void upgradeAOESpell4()
    {
        if (playerController.fieldLevel == 0)
        {
            Debug.Log("Yeet1");
            if (Gems >= healCost)
            {
                sounds[4].Play();
                Gems -= healCost;

                healCost += 5;
                SaveGame.Save<int>("healCost", healCost);
                spellPanels.Add(spellPrefabs[3]);
                SaveGame.Save<int>("gems", Gems);

                gemText.text = "x" + Gems;
                updateInventory();
            }
        }
        else
        {
            if (Gems >= healCost)
            {
                tempFieldlevel++;
                SaveGame.Save<int>("fieldlevel", tempFieldlevel);
                sounds[4].Play();
                Gems -= healCost;

                healCost += 5;
                SaveGame.Save<int>("healCost", healCost);
                Debug.Log("Yeet2 " + playerController.fieldLevel);
                SaveGame.Save<int>("gems", Gems);

                gemText.text = "x" + Gems;
            }
        }
    }

    /// <summary>
    /// Example: a 25 purchase adds 2 max health through the PlayerManager and raises the price to
    /// 27. The label reads maxHealth after the call.
    /// </summary>
    public void upgradeHealth()
    {
        if (Money >= healthCost)
        {
            sounds[4].Play();
            playerController.setMaxHealth(2);
            Money -= healthCost;
            moneyText.text = "x" + Money;
            healthCost += 2;
            hpCostText.text = "x" + healthCost;
            hpText.text = "HEALTH +2 (<b><color=red>" + playerController.maxHealth + "</color></b>)";


            SaveGame.Save<int>("healthCost", healthCost);
            SaveGame.Save<float>("maxHealth", playerController.maxHealth);
            SaveGame.Save<int>("money", Money);

        }
    }
    /// <summary>
    /// Same pattern as upgradeHealth, with +5 mana and a price step of 2.
    /// </summary>
    public void upgradeMana()
    {
        if (Money >= manaCost)
        {
            sounds[4].Play();
            playerController.setMaxMana(5);
            Money -= manaCost;
            moneyText.text = "x" + Money;
            manaCost += 2;
            manaCostText.text = "x" + manaCost;
            manaText.text = "MANA +5 (<b><color=blue>" + playerController.maxMana + "</color></b>)";

            SaveGame.Save<int>("manaCost", manaCost);
            SaveGame.Save<float>("maxMana", playerController.maxMana);
            SaveGame.Save<int>("money", Money);
        }
    }

    /// <summary>
    /// Example: the first purchase costs 50, adds 1 spell damage and sets the next price to 54.
    /// </summary>
    public void upgradeSpellDmg()
    {
        if (Money >= spellDmgCost)
        {
            sounds[4].Play();
            playerController.spellDamage += 1;
            Money -= spellDmgCost;
            moneyText.text = "x" + Money;

            spellDmgCost += 4;
            spellDmgCostText.text = "x" + spellDmgCost;

            spellText.text = "SPELLDAMAGE +1 (<b><color=yellow>" + playerController.spellDamage + "</color></b>)";

            SaveGame.Save<int>("spellDmgCost", spellDmgCost);
            SaveGame.Save<int>("spellDamage", playerController.spellDamage);
            SaveGame.Save<int>("money", Money);
        }
    }

    /// <summary>
    /// Toggles AudioListener.volume, which silences all audio without touching the per-source
    /// volumes, and saves the state.
    /// </summary>
    public void muteBtn()
    {
        Debug.Log("test");
        if (isMuted == false)
        {
            
            AudioListener.volume = 0f;
            btnMute.GetComponent<Image>().sprite = mute;
            isMuted = true;

            SaveGame.Save<bool>("isMuted", isMuted);
        }
        else if (isMuted == true)
        {
            isMuted = false;
            AudioListener.volume = 1f;
            btnMute.GetComponent<Image>().sprite = unmute;
            SaveGame.Save<bool>("isMuted", isMuted);
        }
    }
    /// <summary>
    /// Applies the saved mute state at startup without changing it or saving it.
    /// </summary>
    private void setStartVolume()
    {
        if (isMuted == true)
        {
            AudioListener.volume = 0f;
            btnMute.GetComponent<Image>().sprite = mute;
        }
        else
        {
            AudioListener.volume = 1f;
            btnMute.GetComponent<Image>().sprite = unmute;
        }
    }

    /// <summary>
    /// Applies the music slider to sounds 0, 1 and 3 and saves the slider value under
    /// "musicVolume".
    /// </summary>
    public void musicVolume()
    {
        sounds[0].volume = volumeSlider.value;
        sounds[1].volume = volumeSlider.value;
        sounds[3].volume = volumeSlider.value;
        SaveGame.Save<float>("musicVolume", volumeSlider.value);
    }
    /// <summary>
    /// Copies the loaded volumes into the sources and onto both sliders; it must run after sounds
    /// is filled.
    /// </summary>
    private void setStartMusicVolume()
    {
        sounds[0].volume = musicVolumeValue;
        sounds[1].volume = musicVolumeValue;
        sounds[3].volume = musicVolumeValue;
        volumeSlider.value = musicVolumeValue;
        
        //effects
        sounds[2].volume = effectVolumeValue;
        sounds[4].volume = effectVolumeValue;
        fxVolumeSlider.value = effectVolumeValue;
    }

    /// <summary>
    /// Applies the effects slider to sounds 2 and 4 and saves it under "effectVolume".
    /// </summary>
    public void fxVolume()
    {
        sounds[2].volume = fxVolumeSlider.value;
        sounds[4].volume = fxVolumeSlider.value;
        SaveGame.Save<float>("effectVolume", fxVolumeSlider.value);
    }

    

}
