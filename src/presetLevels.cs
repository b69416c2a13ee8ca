/*
 * Marks unlocked spell upgrades when the scene starts. The saved fire, poison, ice and field
 * levels are loaded first. For each level, that many leading images of the matching array turn
 * green, and the matching line objects that are set are activated.
 */
using UnityEngine;
using BayatGames.SaveGameFree;
using UnityEngine.UI;

public class presetLevels : MonoBehaviour
{
    private int tempFirelevel;
    private int tempPoisenlevel;
    private int tempIcelevel;
    private int tempFieldlevel;
    public GameObject[] fireLines;
    public GameObject[] poisenLines;
    public GameObject[] iceLines;
    public GameObject[] fieldLines;
    public Image[] fireImage;
    public Image[] poisenImage;
    public Image[] iceImage;
    public Image[] fieldImage;
    // Use this for initialization
    void Start()
    {
        // The field's default of 0 is passed as the fallback value, so a spell with no saved level
        // marks nothing.
        tempFirelevel = SaveGame.Load("firelevel", tempFirelevel);
        tempPoisenlevel = SaveGame.Load("poisenlevel", tempPoisenlevel);
        tempIcelevel = SaveGame.Load("icelevel", tempIcelevel);
        tempFieldlevel = SaveGame.Load("fieldlevel", tempFieldlevel);
        // Each array needs at least as many entries as the saved level. Level 2, for example,
        // colors fireImage[0] and fireImage[1].
        for (int i = 0; i < tempFirelevel; i++)
        {
            fireImage[i].color = Color.green;
            // Line slots may be left empty, and these are skipped, but every image slot up to the
            // level must be set.
            if (fireLines[i] != null)
                fireLines[i].SetActive(true);
        }
        for (int i = 0; i < tempPoisenlevel; i++)
        {
            poisenImage[i].color = Color.green;
            if (poisenLines[i] != null)
                poisenLines[i].SetActive(true);
        }
        for (int i = 0; i < tempIcelevel; i++)
        {
            iceImage[i].color = Color.green;
            if (iceLines[i] != null)
                iceLines[i].SetActive(true);
        }
        for (int i = 0; i < tempFieldlevel; i++)
        {
            fieldImage[i].color = Color.green;
            if (fieldLines[i] != null)
                fieldLines[i].SetActive(true);
        }
    }
}
