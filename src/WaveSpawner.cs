using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree;

/// <summary>
/// Starts each wave: places the counts that the wave table gives for it, eight enemy kinds at each of
/// three spawn points, and ends a lost wave by telling every enemy to remove itself.
/// </summary>
public class WaveSpawner : MonoBehaviour
{
    public Text waveText;
    public bool isGameOn;
    public int currentWave;
    public bool gameOver;
    public GameObject[] enemyPrefabs;
    public Transform[] spawnPoints;
    private GameManager gameManager;
    private WaveData2 waveData;

    void Start()
    {
        gameManager = GetComponent<GameManager>();
        waveData = GetComponent<WaveData2>();
        currentWave = SaveGame.Load<int>("wave", 0);
        waveText.text = "Wave: " + currentWave;
    }

    public void nextWave()
    {
        currentWave += 1;
        waveText.text = "Wave: " + currentWave;
        gameOver = false;
        GameObject.Find("Base").GetComponent<PlayerManager>().didLose = false;

        gameManager.btnNextWave.SetActive(false);
        gameManager.btnUpgradeMenu.SetActive(false);
        gameManager.spellBtn.SetActive(false);
        gameManager.RewardButton.SetActive(false);
        gameManager.OptionButton.SetActive(false);
        gameManager.spellPanel.SetActive(true);
        gameManager.sounds[1].Stop();
        gameManager.sounds[0].Play();

        // Index i is enemy kind i % 8 of group i / 8; every enemy is placed before the wave counts as on.
        int[] counts = waveData.getEnemys(currentWave);
        int[] placed = new int[spawnPoints.Length];
        for (int i = 0; i < counts.Length; i++)
        {
            for (int j = 0; j < counts[i]; j++)
            {
                int n = placed[i / 8]++;
                Vector3 offset = new Vector3(n % 4 * 0.6f, n / 4 * 0.6f, 0);
                Instantiate(enemyPrefabs[i % 8], spawnPoints[i / 8].position + offset, Quaternion.identity);
            }
        }
        isGameOn = true;
    }

    public void stopWave()
    {
        gameOver = true;
    }
}
