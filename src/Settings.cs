/*
 * Applies the saved sound switches when the scene starts. Music and Sfx are enabled when their
 * PlayerPrefs key is 0 and disabled when it is 1. They are left alone for any other value, or if
 * the source is unassigned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Settings : MonoBehaviour
{

	public AudioSource Music;
	public AudioSource Sfx;

	void Start()
	{
		setSettings();
	}

	public void setSettings()
	{
		if (Music)
		{
			if (PlayerPrefs.GetInt("settingsSoundsMusic") == 0)
			{
				Music.enabled = true;
			}
			else if (PlayerPrefs.GetInt("settingsSoundsMusic") == 1)
			{

				Music.enabled = false;
			}
		}

		if (Sfx)
		{
			if (PlayerPrefs.GetInt("settingsSoundsSfx") == 0)
			{
				Sfx.enabled = true;
			}
			else if (PlayerPrefs.GetInt("settingsSoundsSfx") == 1)
			{

				Sfx.enabled = false;
			}
		}
	}

	void Update()
	{
	}

}
