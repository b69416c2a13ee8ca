// The scenes, built as the engine's editor would have saved them: 0 the loading screen, 1 the game,
// 2 the CSV demo. Every number set here is an inspector value.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Scene 0 is the loading screen: a LevelLoader with the bar and text it is given.
        Engine.Register(0, () =>
        {
            var loader = New("LevelLoader").AddComponent<LevelLoader>();
            loader.loadingBar = New("LoadingBar").AddComponent<Image>();
            loader.loadingText = Label("LoadingText");
        });
        Engine.Register(1, Game);
        // Scene 2 is the CSV demo: the wave table goes in, and the Generate button calls
        // demo.Generate.
        Engine.Register(2, () =>
        {
            var demo = New("C2TDemo").AddComponent<C2TDemo>();
            demo.csv = WaveTable();
            demo.input = New("Input").AddComponent<InputField>();
            demo.output = Label("Output");
            Press("Generate", null, demo.Generate);
        });
    }

    /// <summary>
    /// The file next to the executable is read again on each call, so scenes 1 and 2 each get their
    /// own TextAsset. If the file is missing, the scene build throws.
    /// </summary>
    static TextAsset WaveTable() => new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "WaveData2.csv")));

    /// <summary>
    /// The world position is set before parenting, and every object is tagged "Untagged" unless a
    /// tag is given.
    /// </summary>
    static GameObject New(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        g.transform.SetParent(parent?.transform);
        return g;
    }

    static Text Label(string name, GameObject parent = null)
    {
        return New(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// Listeners run in the order given, so NextWaveButton calls spawner.nextWave before
    /// waveBanner.startAnim. The GameObject is returned rather than the Button, which is why
    /// MuteButton needs GetComponent.
    /// </summary>
    static GameObject Press(string name, GameObject parent, params Action[] onClick)
    {
        var g = New(name, parent);
        g.AddComponent<Image>();
        var button = g.AddComponent<Button>();
        foreach (var call in onClick) button.onClick.AddListener(call);
        return g;
    }

    static Slider Slide(string name, GameObject parent, Action onChange)
    {
        var slider = New(name, parent).AddComponent<Slider>();
        slider.onValueChanged.AddListener(onChange);
        return slider;
    }

    /// <summary>
    /// Engine.Frame sends a click to the smallest enabled circle that holds the point, so a radius
    /// sets both the trigger reach and the click priority. A radius 15 Ground is reached only where
    /// no smaller circle covers the point.
    /// </summary>
    static GameObject Circle(string name, string tag, float radius)
    {
        var g = New(name, tag: tag);
        g.AddComponent<Collider2D>().radius = radius;
        return g;
    }

    /// <summary>
    /// Engine.Prefab takes the object out of the scene, so it only serves as a template for copies
    /// and gets no messages itself.
    /// </summary>
    static GameObject Particle(string name)
    {
        var g = New(name);
        g.AddComponent<ParticleSystem>();
        g.AddComponent<DestroyPartical>();
        return Engine.Prefab(g);
    }

    /// <summary>
    /// Each panel carries an Animation next to the script T, and T is returned so its methods can
    /// be wired to buttons.
    /// </summary>
    static T Panel<T>(string name) where T : Component, new()
    {
        var g = New(name);
        g.AddComponent<Animation>();
        return g.AddComponent<T>();
    }

    static void Game()
    {
        // WaveSpawner.Start finds GameManager and WaveData2 with GetComponent, so all of these
        // must sit on this one object.
        var events = New("EventSystem");
        var manager = events.AddComponent<GameManager>();
        var spawner = events.AddComponent<WaveSpawner>();
        events.AddComponent<WaveData2>().file = WaveTable();
        var ads = events.AddComponent<GoogleAds>();
        var reset = events.AddComponent<Debug_Reset>();
        // Kept in this order: WaveSpawner.nextWave stops GameManager.sounds[1] and plays
        // sounds[0].
        foreach (var name in new[] { "BattleMusic", "MenuMusic", "MenuClick", "WonJingle", "BuySound", "LostJingle" })
            New(name, events).AddComponent<AudioSource>();

        // PlayerManager.Awake collects the AudioSource children below, so their order sets the
        // indexes in sounds, from Spare0 at 0 to EnemyDeath at 8.
        var home = New("Base", tag: "Player");
        var player = home.AddComponent<PlayerManager>();
        home.AddComponent<SpriteRenderer>();
        home.AddComponent<Collider2D>().radius = 1;
        foreach (var name in new[] { "Spare0", "SpellClick", "Spare2", "Spare3", "FireSound", "IceSound", "PoisonSound", "FieldSound", "EnemyDeath" })
            New(name, home).AddComponent<AudioSource>();
        // These are set before the first frame, where PlayerManager.Start copies maxHealth and
        // maxMana into the current values: 10 HP and 40 MP.
        player.clickDamage = 1;
        player.maxHealth = 10;
        player.maxMana = 40;
        player.HealthBar = New("HealthBar").AddComponent<Image>();
        player.ManaBar = New("ManaBar").AddComponent<Image>();
        player.hpText = Label("BaseHP");
        player.manaText = Label("BaseMP");
        // PlayerManager.Start may replace this prefab's localScale with the saved "vectorScale".
        // The reach is radius times localScale.x, so a saved x of 2 gives 0.5 × 2 = 1.
        player.aoeClickObj = Engine.Prefab(Circle("ClickAOE", "clickAOE", 0.5f));

        // The label names are what the host's "show" command prints before each text.
        manager.moneyText = Label("Money");
        manager.gemText = Label("Gems");
        spawner.waveText = Label("Wave");
        manager.clickText = Label("ClickDamage");
        manager.spellText = Label("SpellDamage");
        manager.hpText = Label("Health");
        manager.manaText = Label("Mana");
        manager.upgradeWeaponText = Label("Weapon");
        manager.aoeText = Label("AOE");
        manager.clickDmgCostText = Label("ClickDamageCost");
        manager.spellDmgCostText = Label("SpellDamageCost");
        manager.hpCostText = Label("HealthCost");
        manager.manaCostText = Label("ManaCost");
        manager.weaponCostText = Label("WeaponCost");
        manager.aoeCostText = Label("AOECost");

        // The panels that slide in and out.
        var upgradeMenu = Panel<slideAnimationScript>("UpgradeMenu");
        var spellMenu = Panel<slideAnimationScript>("SpellMenu");
        var optionMenu = Panel<slideAnimationScript>("OptionMenu");
        var shop = Panel<slideAnimationScript>("ShopMenu");
        var rewardPanel = Panel<rewardAnimation>("RewardPanel");
        var waveBanner = Panel<WaveTextScript>("WaveBanner");

        // The next-wave button starts the wave first and then plays the banner.
        manager.btnNextWave = Press("NextWaveButton", null, spawner.nextWave, waveBanner.startAnim);
        manager.btnUpgradeMenu = Press("UpgradeMenuButton", null, manager.isOnlickUpgradeMenu, upgradeMenu.openUpgradeMenu);
        manager.spellBtn = Press("SpellButton", null, manager.isOnClickSpellMenu, spellMenu.startAnim);
        // The back button is a child of the spell menu, so it is active only while that menu is.
        Press("SpellMenuBack", spellMenu.gameObject, spellMenu.backAnimation);
        manager.OptionButton = Press("OptionButton", null, optionMenu.openOptionMenu);
        manager.IAPButton = Press("IAPButton", null, shop.openShop);
        manager.RewardButton = Press("RewardButton", null, rewardPanel.startAnim);
        // The first reward button also carries a timer label and a timerScript.
        var reward = Press("rewardButton1", rewardPanel.gameObject, ads.showShortRewardAd);
        Label("RewardTimer", reward);
        reward.AddComponent<timerScript>();
        Press("rewardButton2", rewardPanel.gameObject, ads.showLongRewardAd);

        var options = optionMenu.gameObject;
        // btnMute takes a Button, while the other manager buttons take GameObjects.
        manager.btnMute = Press("MuteButton", options, manager.muteBtn).GetComponent<Button>();
        manager.mute = new Sprite { name = "mute" };
        manager.unmute = new Sprite { name = "unmute" };
        // Each slider calls its manager method with no argument after "slide" sets the value.
        manager.volumeSlider = Slide("MusicSlider", options, manager.musicVolume);
        manager.fxVolumeSlider = Slide("FxSlider", options, manager.fxVolume);
        Press("ResetWave", options, reset.resetWave);
        Press("ResetMoney", options, reset.resetMoney);
        Press("ResetSpells", options, reset.resetSpells);

        var upgrades = upgradeMenu.gameObject;
        // The lambda is needed because upgradeClickDamage takes an int; every press passes 1.
        Press("UpgradeClickDamage", upgrades, () => manager.upgradeClickDamage(1));
        Press("UpgradeSpellDamage", upgrades, manager.upgradeSpellDmg);
        Press("UpgradeHealth", upgrades, manager.upgradeHealth);
        Press("UpgradeMana", upgrades, manager.upgradeMana);
        Press("UpgradeWeapon", upgrades, manager.upgradeWeapon);
        Press("UpgradeAOE", upgrades, manager.upgradeAOEclick);

        // The gem spell upgrades: button n of a kind passes n - 1, the level it buys from.
        var levels = spellMenu.gameObject.AddComponent<presetLevels>();
        // One row of five button images per kind, in the order Fire, Poison, Ice, Field, read back
        // below as images[0] to images[3].
        var images = new List<Image[]>();
        foreach (var kind in new[] { "Fire", "Poison", "Ice", "Field" })
        {
            var row = new Image[5];
            for (int n = 1; n <= 5; n++)
            {
                // The button is made with no listener; its click is added once UpgradeSpell is on
                // the object.
                var g = Press(kind + n, spellMenu.gameObject);
                var upgrade = g.AddComponent<UpgradeSpell>();
                upgrade.thisButton = g.GetComponent<Button>();
                Action<int> buy = kind == "Fire" ? upgrade.upgradeFireSpell : kind == "Poison" ? upgrade.upgradePoisenSpell
                    : kind == "Ice" ? upgrade.upgradeIceSpell : upgrade.upgradeFieldSpell;
                // The level is copied into a variable declared inside the loop, so each lambda
                // keeps its own value, and Fire3 calls upgradeFireSpell(2). A lambda that used n
                // would read the single loop variable, which is 6 after the loop.
                int level = n - 1;
                upgrade.thisButton.onClick.AddListener(() => buy(level));
                row[n - 1] = g.GetComponent<Image>();
            }
            images.Add(row);
        }
        levels.fireImage = images[0];
        levels.poisenImage = images[1];
        levels.iceImage = images[2];
        levels.fieldImage = images[3];
        // The chained assignment gives all four fields one and the same array of five nulls.
        levels.fireLines = levels.poisenLines = levels.iceLines = levels.fieldLines = new GameObject[5];

        // Spells: a panel a kind in the inventory, shown during a wave.
        manager.spellPanel = New("SpellPanel");
        manager.spellInventory = New("SpellInventory", manager.spellPanel);
        // The spell panel starts hidden, and WaveSpawner.nextWave activates it.
        manager.spellPanel.SetActive(false);
        manager.spellPanels = new List<GameObject>();
        // All four spell effects share this one explosion prefab.
        var explosion = Particle("Explosion");
        manager.spellPrefabs = new[]
        {
            SpellPanel("Fire", "AOESpell1", explosion), SpellPanel("Poison", "AOESpell2", explosion),
            SpellPanel("Ice", "AOESpell3", explosion), SpellPanel("Field", "AOESpell4", explosion),
        };

        // The gun sits at (0, 1) and starts inactive, so it gets no Start or Update until
        // something activates it. It fires at objects tagged "Enemy" every 0.5 s within 6 units.
        var weapon = New("Gun", null, 0, 1);
        var gun = weapon.AddComponent<Bullet>();
        gun.Target = "Enemy";
        gun.damage = 1;
        gun.fireRate = 0.5f;
        gun.maxRange = 6;
        gun.shot = Shot("WeaponShot", "Bullet", "Enemy");
        weapon.SetActive(false);
        manager.weaponBullet = weapon;

        // Enemies, in the wave table's column order.
        var death = Particle("DeathParticle");
        var normal = Enemy("NormalEnemy", 3, 1, 10, 1, death);
        // Passing melee false leaves out MeeleAttack; the enemy shoots at "Player" instead, every
        // 1.5 s within 4 units.
        var range = Enemy("RangeEnemy", 3, 1, 15, 1, death, melee: false);
        var rangeGun = range.AddComponent<Bullet>();
        rangeGun.Target = "Player";
        rangeGun.fireRate = 1.5f;
        rangeGun.maxRange = 4;
        rangeGun.shot = Shot("EnemyShot", "EnemyBullet", "Player");
        range.GetComponent<EnemyMovement>().Range = true;
        var duplicate = Enemy("DuplicateEnemy", 4, 0.8f, 15, 1, death);
        duplicate.GetComponent<EnemyMovement>().spawnSmallEnemys = true;
        // A duplicate enemy spawns the normal enemy prefab.
        duplicate.AddComponent<EnemySpecials>().spawnEnemy = normal;
        var summoner = Enemy("SummonerEnemy", 6, 0.5f, 25, 1, death);
        var summon = summoner.AddComponent<Summoner>();
        summon.fireRate = 5;
        summon.summonMonster = normal;
        // WaveSpawner picks prefab i % 8 for table index i, so these eight must keep this order.
        // Index 10, for example, is kind 2, DuplicateEnemy.
        spawner.enemyPrefabs = new[]
        {
            normal, range, duplicate, Enemy("SpeedEnemy", 2, 2, 15, 1, death), summoner,
            Enemy("TankEnemy", 12, 0.5f, 30, 2, death), Enemy("HealerEnemy", 5, 0.8f, 20, 1, death), Enemy("BossEnemy", 40, 0.4f, 100, 3, death),
        };
        // WaveSpawner picks point i / 8: indexes 0–7 go to (-8, 0), 8–15 to (8, 0) and 16–23 to
        // (0, 6).
        spawner.spawnPoints = new[] { New("SpawnPoint1", null, -8, 0).transform, New("SpawnPoint2", null, 8, 0).transform, New("SpawnPoint3", null, 0, 6).transform };

        // The ground: a click that no enemy or base takes lands here.
        Circle("Ground", "Untagged", 15).AddComponent<clickGround>().groundFX = Particle("GroundFX");
    }

    /// <summary>
    /// Exactly one flag matches the kind. The effect circle gets the kind's tag and radius 1.5, and
    /// is made a prefab on its own, not as a child of the panel.
    /// </summary>
    static GameObject SpellPanel(string kind, string tag, GameObject explosion)
    {
        var panel = New(kind + "Spell");
        panel.AddComponent<Image>();
        var spell = panel.AddComponent<SpellScript>();
        spell.fire = kind == "Fire";
        spell.poisen = kind == "Poison";
        spell.ice = kind == "Ice";
        spell.field = kind == "Field";
        spell.aliveTime = 3;
        spell.speed = 0.2f;
        spell.spellImage = New("Icon", panel).AddComponent<Image>();
        spell.spellCoolDownImage = New("CoolDown", panel).AddComponent<Image>();
        var effect = Circle(kind + "Effect", tag, 1.5f).AddComponent<spellEffect>();
        effect.explosion = explosion;
        effect.wall = spell.field;
        spell.spell = Engine.Prefab(effect.gameObject);
        // The Field button calls heal; the other three kinds call setSpell1.
        Press(kind + "SpellButton", panel, spell.field ? spell.heal : spell.setSpell1);
        // Making the panel a prefab also takes its Icon, CoolDown and button children out of the
        // scene.
        return Engine.Prefab(panel);
    }

    /// <summary>
    /// The tag names the shot itself, and Target names the tag it goes for.
    /// </summary>
    static GameObject Shot(string name, string tag, string target)
    {
        var shot = Circle(name, tag, 0.1f);
        shot.AddComponent<BulletMovement>().Target = target;
        return Engine.Prefab(shot);
    }

    /// <summary>
    /// Every enemy is a 0.5 radius circle tagged "Enemy", the tag the gun and its shots aim at. A
    /// health bar sits on a child Canvas. Melee enemies also hit with their own damage once a
    /// second.
    /// </summary>
    static GameObject Enemy(string name, float health, float speed, int value, int damage, GameObject death, bool melee = true)
    {
        var enemy = Circle(name, "Enemy", 0.5f);
        enemy.AddComponent<Animator>();
        enemy.AddComponent<SpriteRenderer>();
        var movement = enemy.AddComponent<EnemyMovement>();
        movement.startHealth = health;
        movement.speed = speed;
        movement.value = value;
        movement.damage = damage;
        movement.deathParticle = death;
        var canvas = New("Canvas", enemy);
        movement.enemyCanvas = canvas.AddComponent<Canvas>();
        movement.HealthBar = New("HealthBar", canvas).AddComponent<Image>();
        if (melee)
        {
            var attack = enemy.AddComponent<MeeleAttack>();
            attack.damage = damage;
            attack.fireRate = 1;
        }
        return Engine.Prefab(enemy);
    }
}
