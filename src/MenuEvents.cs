/*
 * Main-menu button handlers. Credits and HowTo show their panel and hide the three main buttons,
 * Back hides the given panel and restores those buttons, Play loads the scene at build index 1,
 * and QuitGame exits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuEvents : MonoBehaviour
{
    public GameObject CreditsPan;
    public GameObject HowToPan;

    public GameObject QuitBut;
    public GameObject CreditsBut;
    public GameObject PlayBut;

    public void QuitGame()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }

    public void Credits()
    {
        CreditsPan.SetActive(true);
        QuitBut.SetActive(false);
        CreditsBut.SetActive(false);
        PlayBut.SetActive(false);
    }
    public void HowTo()
    {
        HowToPan.SetActive(true);
        QuitBut.SetActive(false);
        CreditsBut.SetActive(false);
        PlayBut.SetActive(false);
    }

    public void Play()
    {
        // Depends on scene order in the build settings.
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// The panel to hide is passed in, so one Back handler serves both Credits and HowTo.
    /// </summary>
    public void Back(GameObject parentToDeactive)
    {
        parentToDeactive.SetActive(false);
        QuitBut.SetActive(true);
        CreditsBut.SetActive(true);
        PlayBut.SetActive(true);
    }

}
