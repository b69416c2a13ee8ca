/*
 * Drives one enemy: it walks toward the object tagged Player and tracks health, damage, healing
 * and the freeze slowdown. Ranged enemies stop at the maxRange of their own Bullet, and melee
 * enemies stop at MeeleAttack.meeleeRange, where they set meeleInRange. Bullets, clicks and area
 * spells all end in takeDamage, which updates the health bar and, on the killing hit, adds value
 * to the GameManager's money. GameManager and WaveSpawner are both looked up on the object named
 * EventSystem.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EnemyMovement : MonoBehaviour
{
    public GameObject[] targetPoint; //for storing target
    public GameObject target;
    private GameObject[] enemys;
    private GameManager scriptHandler;
    public Image HealthBar;
    public Canvas enemyCanvas;
    private Quaternion rotation;
    public bool spawnSmallEnemys;
    public bool Range;
    private EnemySpecials abilitys;
    private PlayerManager playerController;
    private Bullet bulletController;
    public int value;
    public float speed;
    private SpriteRenderer sprite;
    public GameObject deathParticle;
    private Animator anim;
    public float nextFire = 0.0f;
    private float slowSpeed;
    private Color freezeColor;
    private MeeleAttack meeleController;
    public bool meeleInRange;
    public int damage;
    private Color color = Color.white;
    public float fireRate = 1.0f;
    private bool aoeClick;
    private Vector3 realPos;
    private GameObject clone;
    private int targetNumber;
    public WaveSpawner gameCheck;
    private Random rand = new Random();
    public float startHealth = 10;
    private float currentHealth;
    /// <summary>
    /// Shows red for 0.2 seconds, then restores the base color, which is white.
    /// </summary>
    private IEnumerator FlashDamageColor()
    {
        sprite.color = Color.red;
        yield return new WaitForSeconds(0.2f);
        sprite.color = color;
    }
    private IEnumerator FlashHealColor()
    {
        sprite.color = Color.green;
        yield return new WaitForSeconds(0.2f);
        sprite.color = color;
    }
    private void Awake()
    {
        gameCheck = GameObject.Find("EventSystem").transform.GetComponent<WaveSpawner>();
        meeleController = GetComponent<MeeleAttack>();
        anim = GetComponent<Animator>();
        rotation = Quaternion.identity;
        // Tint applied while the enemy stays inside an AOESpell3 trigger.
        freezeColor = new Color32(79, 113, 238, 255);
    }
    // Use this for initialization
    void Start()
    {
        anim.SetBool("Walk", true);
        aoeClick = true;
        bulletController = GetComponent<Bullet>();
        sprite = GetComponent<SpriteRenderer>();
        // Enemies that start left of world x 0 get their sprite mirrored.
        if(gameObject.transform.position.x < 0)
        {
            sprite.flipX = true;
        }
        target = GameObject.FindGameObjectWithTag("Player");
        currentHealth = startHealth;
        scriptHandler = GameObject.Find("EventSystem").transform.GetComponent<GameManager>();
        playerController = target.GetComponent<PlayerManager>();
        abilitys = GetComponent<EnemySpecials>();
    }
    void LateUpdate()
    {
        // Resetting the canvas rotation every frame keeps the health bar upright whatever the
        // enemy's own rotation.
        enemyCanvas.transform.rotation = rotation;
    }
    // Update is called once per frame
    void Update()
    {
        if(gameCheck.gameOver)
        {
            // Destroy is deferred to the end of the frame, so the movement below still runs this
            // frame.
            Destroy(gameObject);
        }
        if(Range)
        {
            // A ranged enemy keeps walking only while the player is farther than its Bullet's
            // maxRange, which is where its own shots can reach.
            if (Vector2.Distance(gameObject.transform.position, target.transform.position) > bulletController.maxRange)
            {
                transform.position = Vector2.MoveTowards(transform.position, target.transform.position, Time.deltaTime * speed);
            }
        }
        else if (Vector2.Distance(gameObject.transform.position, target.transform.position) > meeleController.meeleeRange)
        {
            transform.position = Vector2.MoveTowards(transform.position, target.transform.position, Time.deltaTime * speed);
        }
        else
        {
            // Once set, nothing in this class sets meeleInRange back to false.
            meeleInRange = true;
        }
    }
    public void takeDamage(int damage)
    {
        StartCoroutine(FlashDamageColor());
        currentHealth -= damage;
        // currentHealth is a float, so this is a fraction: startHealth 10 and health 7 give a fill
        // of 0.7.
        float temp = currentHealth / startHealth;
        HealthBar.fillAmount = temp;
        // A pending area-click object spawned by OnMouseDown is removed on the next hit.
        if (clone != null)
        {
            Destroy(clone);
        }
        // Only the hit that takes health to zero or less kills, so later hits in the same frame
        // before the deferred Destroy pay nothing again.
        if (currentHealth <= 0 && currentHealth + damage > 0)
        {
            playerController.sounds[8].Play();
            if (spawnSmallEnemys)
            {
                // The two lesser enemies are spawned before this enemy is removed.
                abilitys.spawnLesserEnemys();
            }
            Instantiate(deathParticle, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(gameObject);
            enemys = GameObject.FindGameObjectsWithTag("Enemy");
            int len = enemys.Length;
            scriptHandler.Money += value;
            scriptHandler.moneyText.text = "x" + scriptHandler.Money;
            Destroy(gameObject);
        }
    }
    void OnMouseDown()
    {
        // With aoeClickScale 0 a click damages this enemy directly. Above 0 it instead spawns
        // aoeClickObj at the cursor.
        if (scriptHandler.aoeClickScale == 0)
        {
            takeDamage(playerController.clickDamage);
        }
        else if (scriptHandler.aoeClickScale > 0)
        {
            realPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // z is forced to 0 because ScreenToWorldPoint keeps the camera's z.
            clone = (GameObject)Instantiate(playerController.aoeClickObj, new Vector3(realPos.x, realPos.y, 0), Quaternion.identity);
        }
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Bullet")
        {

            // Bullet colliders must be children of a Bullet component, which holds the damage.
            // A local, so a ranged enemy keeps its own Bullet for its stop distance.
            Bullet hitBullet = (Bullet)coll.transform.parent.GetComponent(typeof(Bullet));
            takeDamage(hitBullet.damage);

        }
        else if (coll.gameObject.tag != "Player")
        {
            if (coll.gameObject.tag == "AOESpell1")
            {
                // AOESpell1 hits once on entry for 10 plus spellDamage.
                takeDamage(10 + playerController.spellDamage);
            }
            else if (coll.gameObject.tag == "clickAOE")
            {
                takeDamage(playerController.getClickDamage());
            }
        }
    }
    public void getHealed(int amount)
    {
        // Health is not capped at startHealth here.
        currentHealth += amount;
        float temp = currentHealth / startHealth;
        HealthBar.fillAmount = temp;
        StartCoroutine(FlashHealColor());
    }
    public float getCurrentHealth()
    {
        return currentHealth;
    }
    public float getStartHealth()
    {
        return startHealth;
    }
    void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "AOESpell2")
        {
            if (Time.time > nextFire)
            {
                // While the enemy stays inside AOESpell2, the damage ticks at most once per
                // fireRate. With fireRate 1 that is 2 plus spellDamage each second.
                takeDamage(2 + playerController.spellDamage);
                nextFire = Time.time + fireRate;
            }
        }
        else if (coll.gameObject.tag == "AOESpell3")
        {
            sprite.color = freezeColor;
            // On the first frame inside the freeze, only slowSpeed is computed (speed 5 gives 2).
            // The speed drops on the next frame. slowSpeed is kept afterwards, so later freezes
            // reuse it.
            if (slowSpeed == 0)
            {
                slowSpeed = speed / 2.5f;
            }
            else
            {
                speed = slowSpeed;
            }
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "AOESpell3")
        {
            sprite.color = color;
            // Leaving multiplies a slowed speed by 2.5 back, e.g. 2 returns to 5.
            if (speed == slowSpeed)
                speed = speed * 2.5f;
        }
    }
}
