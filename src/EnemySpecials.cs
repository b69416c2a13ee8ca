/*
 * Spawns two unrotated copies of spawnEnemy, one half a unit above and one below this object.
 * EnemyMovement calls this when an enemy with spawnSmallEnemys dies.
 */
using UnityEngine;

public class EnemySpecials : MonoBehaviour
{
    public GameObject spawnEnemy;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void spawnLesserEnemys()
    {
        Vector3 pos = new Vector3(transform.position.x, transform.position.y + .5f,transform.position.z);
        Vector3 pos1 = new Vector3(transform.position.x, transform.position.y - .5f, transform.position.z);
        Instantiate(spawnEnemy, pos, Quaternion.identity);
        Instantiate(spawnEnemy, pos1, Quaternion.identity);
    }
}
