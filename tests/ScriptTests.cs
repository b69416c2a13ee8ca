/*
 * Puts scripts that no scene places onto objects made at run time, plays single frames and checks
 * what each script changed. Make creates a named, tagged object at a point and adds one component
 * to it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScriptTests : GameTest
{
    static T Make<T>(string name, float x = 0, float y = 0, string tag = "Untagged") where T : Component, new()
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        return g.AddComponent<T>();
    }

    [Fact]
    public void UnplacedObjectScriptsMoveHealAndRemove()
    {
        Start();
        // The enemy starts at x = 3 and moves 0.02 per frame; the frames below pass 2.96 and 2.94,
        // where it stands after the second and third frames, so both points land on it.
        var enemy = Make<EnemyLevel2>("Old", 3, 0, "Enemy");
        enemy.gameObject.AddComponent<Collider2D>();
        enemy.HealthBar = Make<Image>("Bar");
        enemy.enemyCanvas = Make<Canvas>("Canvas");
        enemy.enemyCanvas.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
        // Shot and Stone both lie 0.5 from the laser, but only Shot carries the EnemyBullet tag,
        // and only Shot is expected to be destroyed.
        Make<colLaser>("Laser", 0, 4).gameObject.AddComponent<Collider2D>();
        var shot = Make<Collider2D>("Shot", 0, 4.5f, "EnemyBullet");
        var stone = Make<Collider2D>("Stone", 0.5f, 4);
        var holder = Make<DestroyChild>("Holder");
        var child = new GameObject("Child");
        child.transform.SetParent(holder.transform);
        var bounce = Make<bounceEffect>("Bounce", 2, 1);
        Player.fieldLevel = 3;
        Player.currentHealth = 5;
        Make<spellEffect>("Wall").wall = true;
        // t is read before the frame, so the expected bounce height, 1 + sin(1.5 t) × 2.5, uses
        // the time that frame starts at.
        float t = Time.time;
        Engine.Frame();
        Assert.Equal(2.98f, enemy.transform.position.x, 4);
        Assert.Equal(Quaternion.AngleAxis(180, Vector3.forward), enemy.transform.rotation);
        Assert.Equal(Quaternion.identity, enemy.enemyCanvas.transform.rotation);
        Assert.True(shot == null);
        Assert.False(stone == null);
        Assert.Contains("Laser", log.ToString());
        Assert.Equal(1 + Mathf.Sin(t * 1.5f) * 2.5f, bounce.transform.position.y, 4);
        // 5 health plus the fieldLevel of 3 gives the expected 8.
        Assert.Equal("HP: 8/10", Shown("BaseHP"));
        holder.removeEnemys();
        Engine.Frame(new Vector2(2.96f, 0));
        // The first hit halves the bar; the second, a frame later, removes the enemy.
        Assert.Equal(0.5f, enemy.HealthBar.fillAmount);
        Assert.True(child == null);
        // removeEnemys destroys only the children, not the holder itself.
        Assert.False(holder == null);
        Engine.Frame(new Vector2(2.94f, 0));
        Assert.True(enemy == null);
    }

    [Fact]
    public void UnplacedButtonAndAnimatorScriptsSetTheirValues()
    {
        Start();
        var cool = Make<CoolDown>("Cool");
        var image = cool.gameObject.AddComponent<Image>();
        var otherObject = new GameObject("Other");
        otherObject.SetActive(false);
        var otherImage = otherObject.AddComponent<Image>();
        var other = otherObject.AddComponent<NewBehaviourScript>();
        var light = Make<SetHighlight>("Light");
        var lightImage = light.gameObject.AddComponent<Image>();
        var near = new GameObject("Near");
        near.transform.position = new Vector3(1, 1, 0);
        var twin = new GameObject("Twin");
        twin.transform.position = new Vector3(3, 3, 0);
        var far = new GameObject("Far");
        far.transform.position = new Vector3(-3, 0, 0);
        var spell = Make<LightningSpell>("Lightning");
        Engine.Frame(new Vector2(2, 2));
        // Near at (1, 1) and Twin at (3, 3) are both √2 from (2, 2), the point given to the frame,
        // and the test expects Near, the first of the two in the array.
        Assert.Same(near, spell.getClosestEnemy(new[] { far, near, twin }));
        // An empty array gives null.
        Assert.Null(spell.getClosestEnemy(new GameObject[0]));
        cool.setCoolDown();
        Engine.Frame();
        // One frame takes 0.02 off the fill, 1 to 0.98; after 50 more, 51 frames have taken 1.02
        // and the fill stops at 0.
        Assert.Equal(0.98f, image.fillAmount, 4);
        for (int i = 0; i < 50; i++) Engine.Frame();
        Assert.Equal(0, image.fillAmount);
        image.fillAmount = 1;
        Engine.Frame();
        // Once the cooldown has run out, a fill set by hand is left alone until setCoolDown starts
        // it again.
        Assert.Equal(1, image.fillAmount);
        cool.setCoolDown();
        Engine.Frame();
        Assert.Equal(0.98f, image.fillAmount, 4);
        other.setCoolDown();
        // setCoolDown activates the inactive object and empties its image.
        Assert.True(other.gameObject.activeSelf);
        Assert.Equal(0, otherImage.fillAmount);
        Player.currentMana = 19;
        light.setHighLightColor();
        Assert.Equal(Color.white, lightImage.color);
        Player.currentMana = 20;
        light.setHighLightColor();
        // 19 mana leaves the highlight white and 20 turns it red.
        Assert.Equal(Color.red, lightImage.color);
        light.returnHighLightColor();
        Assert.Equal(Color.white, lightImage.color);
        var animator = near.AddComponent<Animator>();
        new StateRandom().OnStateEnter(animator, default, 0);
        new StateRandomOffset().OnStateEnter(animator, new AnimatorStateInfo { length = 2 }, 0);
        // Random is expected between 0 and 1, Offset between 0 and the state's length of 2.
        Assert.InRange((float)animator.parameters[Animator.StringToHash("Random")], 0, 1);
        Assert.InRange((float)animator.parameters[Animator.StringToHash("Offset")], 0, 2);
    }
}
