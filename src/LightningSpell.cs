/*
 * Collects every object tagged Enemy when the component starts. It offers a lookup of the enemy
 * closest to the mouse cursor in world space. A coroutine spawns the spell prefab at the cursor
 * and destroys it after aliveTime seconds. The checker flag only ever becomes true, so that
 * coroutine spawns at most one spell per component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LightningSpell : MonoBehaviour
{
    public int bounceAmount = 5;
    public float aliveTime = 5f;

    GameObject[] enemys;
    bool checker;
    Vector3 realPos;

    public GameObject spell;

    // Start is called before the first frame update
    void Start()
    {
        enemys = GameObject.FindGameObjectsWithTag("Enemy");
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Linear scan that keeps the nearest enemy seen so far and returns null for an empty array.
    /// </summary>
    public GameObject getClosestEnemy(GameObject[] enemys)
    {
        GameObject tMin = null;
        float minDist = Mathf.Infinity;
        realPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        foreach (GameObject t in enemys)
        {
            float dist = Vector3.Distance(t.transform.position, realPos);
            // Strict less-than keeps the first of several equally distant enemies.
            if (dist < minDist)
            {
                tMin = t;
                minDist = dist;
            }
        }
        return tMin;
    }

    IEnumerator aoeSpell()
    {
        if (!checker)
        {
            checker = true;

            realPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Z is forced to 0 so the clone lands on the 2D plane rather than at the camera's
            // depth.
            GameObject clone = Instantiate(spell, new Vector3(realPos.x, realPos.y, 0), Quaternion.identity);
            clone.transform.localScale = clone.transform.localScale;

            yield return new WaitForSeconds(aliveTime);

            Destroy(clone);
        }
    }
}
