/*
 * Loads a scene in the background and shows its progress on a fill bar and a percentage label. It
 * starts with build index 1 as soon as this object starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class LevelLoader : MonoBehaviour {

    public Image loadingBar;
    public Text loadingText;

    void Start()
    {
       
        LoadLevel(1);
    }

    public void LoadLevel(int sceneIndex)
    {
        StartCoroutine(LoadAsync(sceneIndex));
    }

    IEnumerator LoadAsync(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        while(!operation.isDone)
        {
            // Unity reports load progress only up to 0.9 before activation, so dividing by 0.9
            // rescales it to a full bar; for example, 0.45 shows as 50%.
            float progress = Mathf.Clamp01(operation.progress / .9f);
            loadingBar.fillAmount = progress;
            loadingText.text = "Loading... " + (Mathf.Round(progress * 100)) + "%";
            yield return null;
        }
    }
}
