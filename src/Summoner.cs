/*
 * Spawns a monster prefab next to this object on a fixed interval and triggers an attack
 * animation. Update compares game time against nextFire, so the first spawn comes after three
 * seconds and later ones every fireRate seconds.
 */
using UnityEngine;

public class Summoner : MonoBehaviour
{
    public float fireRate;
    private GameObject[] enemys;
    private Vector3 startSize;
    private Animator anim;
    private EnemyMovement scriptController;
    public int healAmount;
    public GameObject summonMonster;
    private float nextFire = 3;
    public float smoothTime = 10.0f;
    public string Target = " ";
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > nextFire)
        {
            // The spawn point is half a unit lower in both x and y, with z unchanged.
            Vector3 v = new Vector3(transform.position.x - 0.5f, transform.position.y - 0.5f, transform.position.z);
            anim.SetTrigger("Attack");
            Instantiate(summonMonster, v, Quaternion.identity);
            // Scheduling from the current time means a slow frame pushes later spawns back rather
            // than causing several at once.
            nextFire = Time.time + fireRate;
        }
    }
}
