/*
 * Resets saved progress through SaveGameFree: the wave goes back to 1, money to 10, and the fire,
 * ice, poison and field spell levels to 0. The wave and money resets read the stored value back
 * and show it in the WaveSpawner and GameManager texts, both fetched from this same object in
 * Start.
 */
using UnityEngine;
using BayatGames.SaveGameFree;

public class Debug_Reset : MonoBehaviour
{
    private GameManager gameManager;
    private WaveSpawner waveSpawner;
    // Use this for initialization
    void Start()
    {
        gameManager = GetComponent<GameManager>();
        waveSpawner = GetComponent<WaveSpawner>();
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void resetWave()
    {
        SaveGame.Save<int>("wave", 1);
        int wave = SaveGame.Load<int>("wave");
        waveSpawner.waveText.text = "Wave: " + wave;
    }
    public void resetMoney()
    {
        SaveGame.Save<int>("money", 10);
        int money = SaveGame.Load<int>("money");
        gameManager.moneyText.text = "x" + money;
    }
    public void resetSpells()
    {
        SaveGame.Save<int>("firelevel", 0);
        SaveGame.Save<int>("icelevel", 0);
        SaveGame.Save<int>("poisenlevel", 0);
        SaveGame.Save<int>("fieldlevel", 0);
    }
}
