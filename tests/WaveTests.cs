/*
 * Plays whole waves through the engine helpers and checks spawning from the wave table, enemy
 * movement and attacks, splitting and summoning, clicks, and wave wins and losses, plus ice and
 * poison on an enemy. Each test sets the starting wave or other keys with SaveGame before Start.
 * NextWaveButton then plays the following wave, so a saved wave 11 plays wave 12. Timed checks
 * wait just before and just after each expected moment, so they bound when an event happens rather
 * than pin it.
 */
using System;
using System.IO;
using System.Linq;
using BayatGames.SaveGameFree;
using UnityEngine;
using Xunit;

public class WaveTests : GameTest
{
    /// <summary>
    /// Enemy scripts of every enemy now in the scene, read fresh on each use.
    /// </summary>
    static EnemyMovement[] Moving => Enemies.Select(e => e.GetComponent<EnemyMovement>()).ToArray();
    static float Health(GameObject e) => e.GetComponent<EnemyMovement>().getCurrentHealth();

    /// <summary>
    /// Runs one engine frame with a click at the enemy's current position.
    /// </summary>
    static void ClickOn(GameObject e) => Engine.Frame(e.transform.position);

    // Clicks enemies until none is left (a click may land on an enemy's shot instead).
    static void KillAll()
    {
        for (int i = 0; i < 200 && Enemies.Length > 0; i++) ClickOn(Enemies[0]);
        Run("wait 0.1");
    }

    [Fact]
    public void FirstStartWritesStartingBalanceAndLaterStartLoadsTheSaves()
    {
        Start();
        // A first start with no saves writes 100 money and 5 gems to save files.
        Assert.Equal(100, SaveGame.Load<int>("money"));
        Assert.Equal(5, SaveGame.Load<int>("gems"));
        Assert.True(File.Exists(Path.Combine(saves, "money")) && File.Exists(Path.Combine(saves, "gems")));
        Assert.Equal("x5", Shown("Gems"));

        Run("press UpgradeWeapon");
        SaveGame.Save("gems", 7);
        Start();
        // The weapon bought with all 100 money survives the restart with damage 2 and a next cost
        // of 105, and the edited gem save is shown.
        Assert.Equal("x0", Shown("Money"));
        Assert.Equal("x7", Shown("Gems"));
        Assert.Equal("x105", Shown("WeaponCost"));
        Assert.True(Manager.weaponBullet.activeSelf);
        Assert.Equal(2, Manager.weaponBullet.GetComponent<Bullet>().damage);
    }

    [Fact]
    public void NextWavePlacesTheTableCountsAtTheSpawnPoints()
    {
        SaveGame.Save("wave", 11);
        Start();
        Run("press NextWaveButton");
        Assert.Equal("Wave: 12", Shown("Wave"));
        var row = File.ReadLines(Path.Combine(System.AppContext.BaseDirectory, "WaveData2.csv"))
            .First(l => l.StartsWith("12,")).Split(',').Skip(1).Select(int.Parse).ToArray();
        var prefabs = Find<WaveSpawner>("EventSystem").enemyPrefabs;
        var points = new[] { new Vector2(-8, 0), new Vector2(8, 0), new Vector2(0, 6) };
        for (int i = 0; i < 24; i++)
            Assert.Equal(row[i], Enemies.Count(e => e.name == prefabs[i % 8].name + "(Clone)"
                && Vector2.Distance(e.transform.position, points[i / 8]) < 3));
        Assert.Equal(row.Sum(), Enemies.Length);
    }

    [Fact]
    public void RangedEnemiesShootFromRangeAndMeleeEnemiesHitFromMeleeRange()
    {
        SaveGame.Save("wave", 1);
        Start();
        Run("press NextWaveButton", "wait 5.5");
        var ranged = Enemies.Single(e => e.name == "RangeEnemy(Clone)");
        // After 5.5 s the ranged enemy has stopped about 4 units from the base, which is at 8 HP
        // while no melee enemy is in range yet.
        Assert.Equal(4, Vector2.Distance(ranged.transform.position, new Vector2(0, 0)), 1);
        Assert.DoesNotContain(Moving, m => m.meeleInRange);
        Assert.Equal("HP: 8/10", Shown("BaseHP"));

        Run("wait 1.5");
        var melee = Moving.Where(m => !m.Range).ToArray();
        // Melee enemies stop 1.4 to 1.5 units away, and by 7 s the base is down to 4 HP.
        Assert.All(melee, m => Assert.InRange(Vector2.Distance(m.transform.position, new Vector2(0, 0)), 1.4f, 1.5f));
        Assert.All(melee, m => Assert.True(m.meeleInRange));
        Assert.Equal(4, Player.currentHealth);
        Assert.Equal("HP: 4/10", Shown("BaseHP"));
    }

    [Fact]
    public void SplitterSplitsInTwoOnDeath()
    {
        SaveGame.Save("wave", 3);
        Start();
        Run("press NextWaveButton", "wait 0.02");
        Player.clickDamage = 10;
        int count = Enemies.Length;
        var splitter = Enemies.Single(e => e.name == "DuplicateEnemy(Clone)");
        Vector2 at = splitter.transform.position;
        // Click damage 10 kills the splitter in one click; two normal enemies appear 0.5 above and
        // below where it died, a net gain of one, and the kill pays 15.
        ClickOn(splitter);
        Assert.True(splitter == null);
        Assert.Equal(count + 1, Enemies.Length);
        foreach (float dy in new[] { 0.5f, -0.5f })
            Assert.Single(Enemies, e => e.name == "NormalEnemy(Clone)" && Vector2.Distance(e.transform.position, new Vector2(at.x, at.y + dy)) < 0.05f);
        Assert.Equal("x115", Shown("Money"));
        // Two hits in the frame of its death kill and pay once.
        var child = Moving.First(m => m.gameObject.name == "NormalEnemy(Clone)");
        child.takeDamage(3);
        child.takeDamage(3);
        Engine.Frame();
        Assert.Equal(count, Enemies.Length);
        // The child pays 10 only once, taking money from 115 to 125.
        Assert.Equal("x125", Shown("Money"));
    }

    [Fact]
    public void SummonerSummonsAfterThreeSecondsThenEveryFireRate()
    {
        SaveGame.Save("wave", 6);
        Start();
        Player.currentHealth = 1000;
        Run("press NextWaveButton");
        int Normals() => Enemies.Count(e => e.name == "NormalEnemy(Clone)");
        int start = Normals();
        // The first summon lands between 2.8 and 3.1 s and the second between 7.8 and 8.2 s;
        // health 1000 keeps the wave from being lost meanwhile.
        Run("wait 2.8");
        Assert.Equal(start, Normals());
        Run("wait 0.3");
        Assert.Equal(start + 1, Normals());
        Run("wait 4.7");
        Assert.Equal(start + 1, Normals());
        Run("wait 0.4");
        Assert.Equal(start + 2, Normals());
    }

    [Fact]
    public void ClickDamagesKillsAndPaysThenBoughtAoeClickHitsThroughItsObject()
    {
        Start();
        Run("press NextWaveButton", "wait 0.02");
        var enemy = Enemies.Single();
        Run("click 3 3");
        // Clicking empty ground at (3, 3) leaves a GroundFX effect there, which is gone within 1.1
        // s.
        var effect = Engine.scene.Single(g => g.name == "GroundFX(Clone)");
        Assert.Equal(new Vector3(3, 3, 0), effect.transform.position);
        Run("wait 1.1");
        Assert.True(effect == null);
        // Invariant formatting keeps a decimal point in the coordinates; an enemy click does 1
        // damage (3 to 2, bar at 2/3) and leaves no GroundFX, and the third hit kills for 10
        // money.
        Run(FormattableString.Invariant($"click {enemy.transform.position.x} {enemy.transform.position.y}"));
        Assert.Equal(2, Health(enemy));
        Assert.DoesNotContain(Engine.scene, g => g.name == "GroundFX(Clone)");
        Assert.Equal(2f / 3, enemy.GetComponent<EnemyMovement>().HealthBar.fillAmount, 3);
        ClickOn(enemy);
        ClickOn(enemy);
        Assert.True(enemy == null);
        Assert.Equal("x110", Shown("Money"));

        Run("wait 0.1", "press UpgradeAOE", "press NextWaveButton", "wait 0.02");
        var e = Enemies.OrderBy(x => x.transform.position.x).ToArray();
        // After the AOE buy, a click 0.3 left of the leftmost enemy hits the two leftmost enemies
        // for 1 through the AOE object and misses the third, and no clickAOE object is left
        // afterwards.
        Engine.Frame(e[0].transform.position + new Vector3(-0.3f, 0, 0));
        Assert.Equal(new float[] { 2, 2, 3 }, e.Select(Health));
        Assert.Empty(GameObject.FindGameObjectsWithTag("clickAOE"));
    }

    [Fact]
    public void WonWaveBringsButtonsBackSavesAndPaysGemsOnlyOnTheFifthCountedWin()
    {
        SaveGame.Save("diamondRound", 3);
        Start();
        Player.clickDamage = 10;
        Run("press NextWaveButton");
        Assert.Null(GameObject.Find("NextWaveButton"));
        // A win with didLose set does not advance diamondRound: it stays 3 and only the next win
        // makes it 4.
        Player.didLose = true;
        KillAll();
        // A won wave brings back the wave and upgrade buttons, hides SpellPanel, and saves 110
        // money and wave 1.
        Assert.NotNull(GameObject.Find("NextWaveButton"));
        Assert.NotNull(GameObject.Find("UpgradeMenuButton"));
        Assert.Null(GameObject.Find("SpellPanel"));
        Assert.Equal(110, SaveGame.Load<int>("money"));
        Assert.Equal(1, SaveGame.Load<int>("wave"));
        Assert.Equal("x5", Shown("Gems"));

        Run("press NextWaveButton");
        KillAll();
        Assert.Equal("x5", Shown("Gems"));
        Assert.Equal(4, SaveGame.Load<int>("diamondRound"));
        Run("press NextWaveButton");
        KillAll();
        Assert.Equal(3, SaveGame.Load<int>("wave"));
        // The fifth counted win pays 5 gems, saved as 10, and resets diamondRound to 0.
        Assert.Equal("x10", Shown("Gems"));
        Assert.Equal(10, SaveGame.Load<int>("gems"));
        Assert.Equal(0, SaveGame.Load<int>("diamondRound"));
    }

    [Fact]
    public void LostWaveStepsTheWaveBackAndRemovesTheEnemies()
    {
        SaveGame.Save("wave", 4);
        Start();
        Run("press NextWaveButton", "wait 0.02");
        Player.currentHealth = 1;
        // With 1 HP the base falls within 6 s: enemies are removed, the saved wave steps back to
        // 4, health is refilled and no gems are paid; the next press replays wave 5.
        Run("wait 6");
        Assert.Empty(Enemies);
        Assert.Equal(4, SaveGame.Load<int>("wave"));
        Assert.True(Player.didLose);
        Assert.Equal("HP: 10/10", Shown("BaseHP"));
        Assert.Equal("x5", Shown("Gems"));
        Run("press NextWaveButton");
        Assert.Equal("Wave: 5", Shown("Wave"));
        Assert.NotEmpty(Enemies);
    }

    [Fact]
    public void IceSlowsWhileInsideAndRestoresAfterPoisonHitsOncePerSecond()
    {
        SaveGame.Save("icelevel", 1);
        SaveGame.Save("poisenlevel", 1);
        Start();
        Run("press NextWaveButton");
        var enemy = Moving.Single();
        enemy.startHealth = 100;
        // Out of an ice area again before a second frame inside slowed it: the speed stays.
        var ice = new GameObject("Ice") { tag = "AOESpell3" };
        // A bare ice-tagged area sits over the spawn point for about two frames.
        ice.AddComponent<Collider2D>().radius = 1;
        ice.transform.position = new Vector3(-8, 0, 0);
        Run("wait 0.04");
        ice.transform.position = new Vector3(20, 20, 0);
        Run("wait 0.02");
        Assert.Equal(1, enemy.speed, 4);
        Run("press IceSpellButton", "press PoisonSpellButton", "click -7.2 0", "wait 0.5");
        // The real ice area slows the enemy to 0.4 and tints it; poison has taken 2 health by 0.5
        // s and 4 more over the next 2 s.
        Assert.Equal(0.4f, enemy.speed, 4);
        Assert.NotEqual(Color.white, enemy.GetComponent<SpriteRenderer>().color);
        Assert.Equal(98, enemy.getCurrentHealth());
        Run("wait 2");
        Assert.Equal(94, enemy.getCurrentHealth());
        Run("wait 1");
        // After 3.5 s both effects have ended: speed is 1, the colour is white and poison deals no
        // more damage.
        Assert.Equal(1, enemy.speed, 4);
        Assert.Equal(Color.white, enemy.GetComponent<SpriteRenderer>().color);
        Assert.Equal(94, enemy.getCurrentHealth());
    }

    [Fact]
    public void RangedEnemyShotByTheWeaponStillStopsAtItsOwnRange()
    {
        SaveGame.Save("wave", 1);
        SaveGame.Save("weaponlevel", 1);
        Start();
        Player.currentHealth = 1000;
        Run("press NextWaveButton");
        var ranged = Moving.Single(m => m.Range);
        ranged.startHealth = 100;
        // Health 100 lets it survive 8 s of weapon shots, and being hit does not move its stop
        // point from about 4 units.
        Run("wait 8");
        Assert.InRange(ranged.getCurrentHealth(), 1, 99);
        Assert.Equal(4, Vector2.Distance(ranged.transform.position, new Vector2(0, 0)), 1);
    }
}
