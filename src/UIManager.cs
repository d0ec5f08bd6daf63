/*
 * Button handlers that load scenes by name and set Time.timeScale; 0 pauses time-scaled updates
 * and 1 restores normal speed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    public string sceneToReload;
    public string mainMenuScene;

    public void ReloadLevel()
    {
        // Time.timeScale persists across scene loads, so a paused game stays paused after a reload
        // unless SetTime(1) is called.
        SceneManager.LoadScene(sceneToReload);
    }

    public void LoadMenuScene()
    {
        SceneManager.LoadScene(mainMenuScene);
    }

    public void SetTime(float value)
    {
        Time.timeScale = value;
    }
}
