/*
 * Runs once when a spell effect object appears. A wall effect heals the player once by an amount
 * set by the field level, while any other effect spawns the explosion prefab at its own position
 * and rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spellEffect : MonoBehaviour
{
    public GameObject explosion;
    public GameObject Box;
    public bool wall;
    private PlayerManager playerController;
    /// <summary>
    /// Stays 0 when fieldLevel is outside 1..5, so the wall then heals nothing.
    /// </summary>
    private int spellScale;
    // Start is called before the first frame update
    void Start()
    {
        playerController = GameObject.Find("Base").transform.GetComponent<PlayerManager>();
        if (wall)
        {
            if (playerController.fieldLevel == 1)
            {
                spellScale = 1;
            }
            else if (playerController.fieldLevel == 2)
            {
                spellScale = 2;
            }
            else if (playerController.fieldLevel == 3)
            {
                spellScale = 3;
            }
            else if (playerController.fieldLevel == 4)
            {
                spellScale = 4;
            }
            else if (playerController.fieldLevel == 5)
            {
                spellScale = 5;
            }
            StartCoroutine(laser());
        }
        else
        {
            Instantiate(explosion, gameObject.transform.position, gameObject.transform.rotation);
        }
    }
    /// <summary>
    /// Adds spellScale once, clamps health to maxHealth and refreshes the HP text and bar. The wait
    /// after it is the coroutine's last step, so no further healing follows. For example, level 2
    /// at health 99 of 100 gives 101, which is clamped to 100.
    /// </summary>
    IEnumerator laser()
    {
        if (playerController.currentHealth < playerController.maxHealth)
        {
            playerController.currentHealth += spellScale;
            if (playerController.currentHealth > playerController.maxHealth) { playerController.currentHealth = playerController.maxHealth; }
            playerController.hpText.text = "HP: " + playerController.currentHealth + "/" + playerController.maxHealth;
            playerController.HealthBar.fillAmount = playerController.currentHealth / playerController.maxHealth;
        }
        yield return new WaitForSeconds(0.1f);
    }
    // Update is called once per frame
    void Update()
    {

    }

}
