/*
 * Fires shots at one tagged target at a time. After each cooldown it finds every object tagged
 * Target and takes the first one in array order whose distance is inside the range. It spawns a
 * copy of shot as a child of this object and hands that target to the copy's BulletMovement. The
 * cooldown restarts only when a shot is spawned, so with nothing in range the search repeats every
 * frame.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed;
    public int damage;
    public string Target = " ";
    public float fireRate = 0f;
    public float maxRange = 10f;
    public float minRange;
    public float smoothTime = 10f;
    private Transform shotSpawn;
    public GameObject shot;
    private GameObject[] enemys;
    private BulletMovement bulletController;
    private float nextFire;
    private float currentDistance;
    private Vector3 startSize;
    private Animator anim;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        shotSpawn = gameObject.transform;
        startSize = shot.transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > nextFire)
        {
            enemys = GameObject.FindGameObjectsWithTag(Target);//collects all game objects carrying the target tag
            if (enemys.Length > 0)
            {
                for (int i = 0; i < enemys.Length; i++)
                {
                    currentDistance = Vector2.Distance(enemys[i].transform.position, gameObject.transform.position);
                    // The range is half-open: with minRange 1 and maxRange 10, a target exactly 1
                    // away is skipped and one exactly 10 away is taken.
                    if (currentDistance <= maxRange && currentDistance > minRange) ///checks for valid target
                    {
                        if (gameObject.tag == "Enemy")
                        {
                            anim.SetTrigger("Attack");
                        }
                        // Parenting the copy to this object lets BulletMovement.Awake read this
                        // Bullet's ranges through GetComponentInParent.
                        bulletController = (BulletMovement)Instantiate(shot, shotSpawn.position, enemys[i].transform.rotation, gameObject.transform).GetComponent(typeof(BulletMovement)); //spawning bullet at this object's position
                        shot.transform.localScale = startSize;
                        // Called on the BulletMovement of the instance just spawned.
                        bulletController.testSetTarget(enemys[i]);
                        nextFire = Time.time + fireRate;
                        // Only one shot is fired per cooldown.
                        break;
                    }
                }
            }
        }
    }
}
