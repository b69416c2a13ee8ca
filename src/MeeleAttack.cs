/*
 * Makes an enemy damage the player's base on a cooldown while its movement component says it is in
 * melee reach. Start caches the Animator, the sibling EnemyMovement and the PlayerManager on the
 * object named Base. Update then applies damage, fires the Attack trigger and moves the cooldown
 * forward.
 */
using UnityEngine;

public class MeeleAttack : MonoBehaviour {

    public int damage;                                              
    public float meeleeRange = 1.5f;       
    public float fireRate;                                           

    private float nextFire;                                         
    private float currentDistance;                                 
    private Vector3 startSize;
    private Animator anim;                                          
    private PlayerManager playerController;        
    private EnemyMovement enemyController;

    void Start()
    {                                        
        enemyController = GetComponent<EnemyMovement>();               
        anim = GetComponent<Animator>();                               
        // Needs a scene object named exactly Base that carries a PlayerManager.
        playerController = GameObject.Find("Base").transform.GetComponent<PlayerManager>(); 
    }


    void Update () {
        if(enemyController.meeleInRange && Time.time > nextFire){
            playerController.takeDamage(damage);                   
            anim.SetTrigger("Attack");                                          
            // With fireRate 2 and a hit at time 10, the next hit waits until after 12; nextFire
            // starts at 0, so the first hit lands immediately.
            nextFire = Time.time + fireRate;                                     
        }
        
    }
}
