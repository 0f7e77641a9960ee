/*
 * Runs the main menu scene: play, quit, a settings panel toggle and two sound switches saved in
 * PlayerPrefs. Each switch flips its key between 0 and 1, and Update colours its button cyan for 0
 * and red for 1. Settings in the game reads the same keys and enables an audio source only on 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Menu : MonoBehaviour
{

    public GameObject loadingScreen;
    public GameObject settings;

    public Image settingsSoundsMusicImage;
    public Image settingsSoundsSfxImage;
    public GameObject menuMusic;

    public void settingsSoundsMusicOnClick()
    {
        // A missing key reads as 0, so the first click writes 1. Any value other than 0 or 1 is
        // left as it is, and Update then leaves the colour unchanged.
        if (PlayerPrefs.GetInt("settingsSoundsMusic") == 0)
        {
            PlayerPrefs.SetInt("settingsSoundsMusic", 1);
        }
        else if (PlayerPrefs.GetInt("settingsSoundsMusic") == 1)
        {
            PlayerPrefs.SetInt("settingsSoundsMusic", 0);
        }
    }

    public void settingsSoundsSfxOnClick()
    {
        if (PlayerPrefs.GetInt("settingsSoundsSfx") == 0)
        {
            PlayerPrefs.SetInt("settingsSoundsSfx", 1);
        }
        else if (PlayerPrefs.GetInt("settingsSoundsSfx") == 1)
        {
            PlayerPrefs.SetInt("settingsSoundsSfx", 0);
        }
    }

    public void SettingsButton()
    {
        settings.SetActive(!settings.active);
    }

    public void PlayButton()
    {
        loadingScreen.SetActive(true);
        SceneManager.LoadScene("SampleScene");
    }

    public void QuitButton()
    {
        loadingScreen.SetActive(true);
        StartCoroutine(QuitApp());
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, giving the loading screen 0.4 s on screen before the app
    /// quits.
    /// </summary>
    IEnumerator QuitApp()
    {
        yield return new WaitForSeconds(0.4f);
        Application.Quit();
    }

    void Start()
    {

    }

    void Update()
    {
        if (PlayerPrefs.GetInt("settingsSoundsMusic") == 0)
        {
            settingsSoundsMusicImage.color = Color.cyan;
        }
        else if (PlayerPrefs.GetInt("settingsSoundsMusic") == 1)
        {
            settingsSoundsMusicImage.color = Color.red;
        }

        if (PlayerPrefs.GetInt("settingsSoundsSfx") == 0)
        {
            settingsSoundsSfxImage.color = Color.cyan;
        }
        else if (PlayerPrefs.GetInt("settingsSoundsSfx") == 1)
        {
            settingsSoundsSfxImage.color = Color.red;
        }
    }
}
