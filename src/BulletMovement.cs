/*
 * Moves a spawned shot toward its assigned target and removes it on contact. Awake reads range
 * limits from the Bullet on a parent and picks a first in-range target by tag. Bullet then
 * replaces that choice through testSetTarget right after spawning. Each frame the shot steps
 * toward the target and turns to face it, and once the target is gone the shot destroys itself.
 */
using UnityEngine;

public class BulletMovement : MonoBehaviour
{
    private GameObject enemy;
    private GameObject[] enemys;
    private PlayerManager playerController;
    public GameObject testEnemy;
    private Bullet rangeStats;
    private float startDistance;
    private float startPosition;
    private float maxRange;
    private float minRange;
    private int damage;
    private EnemyMovement enemyHandler;
    public int check;
    public string Target;// target of the bullets
    // Use this for initialization
    void Awake()
    {
        enemyHandler = GetComponentInParent<EnemyMovement>();
        rangeStats = GetComponentInParent<Bullet>();
        setTarget();
    }
	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
        if (testEnemy != null)
        {
            // The step is a fixed 0.1 units per frame and is not scaled by Time.deltaTime or by
            // Bullet.speed.
            transform.position = Vector2.MoveTowards(transform.position, testEnemy.transform.position, .1f);
            var dir = testEnemy.transform.position - transform.position;
            var angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            // Atan2 gives the angle from the +x axis, and subtracting 90 points the sprite's up
            // axis at the target: a target straight above gives 90, so the rotation is 0.
            transform.rotation = Quaternion.AngleAxis(angle - 90, Vector3.forward);
        }
        else
        {
            Destroy(gameObject);
        }
        if(testEnemy == null)
        {
        }
    }
    void setTarget()
    {
        enemys = GameObject.FindGameObjectsWithTag(Target);
        maxRange = rangeStats.maxRange;
        minRange = rangeStats.minRange;

        for (int i = 0; i < enemys.Length; i++)
        {
            startDistance = Vector2.Distance(enemys[i].transform.position, transform.position);
            if (startDistance <= maxRange && startDistance > minRange)
            {
                testEnemy = enemys[i];
                break;
            }
        }
    }
    void OnTriggerEnter2D(Collider2D coll) 
    {
        if (coll.gameObject.tag == Target)
        {
            // Destroy takes effect at the end of the frame, so the damage call below still runs.
            Destroy(gameObject);
            if (Target == "Player")
            {
                playerController = testEnemy.GetComponent<PlayerManager>();
                // The damage comes from the EnemyMovement on a parent object, not from the
                // Bullet's damage field.
                playerController.takeDamage(enemyHandler.damage);
            }
        }
        else if(coll.gameObject.tag == "AOESpell4")
        {
            Destroy(gameObject);
        }
    }
    public void setTarget(string target)
    {
        Target = target;
    }
    public void testSetTarget(GameObject target)
    {
        
        testEnemy = target;
    }
}
