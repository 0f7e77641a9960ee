/*
 * Drives the in-game HUD. Each frame it shows world-generation progress from the Spawner, colours
 * the health hearts from the player's hp, copies the resource counts saved in PlayerPrefs into
 * text fields and shows the FPS. It also runs the pause menu (Escape) and the building screen
 * (Tab): time stops while the menu is open, and the cursor is freed while either screen is open.
 * The button handlers close these screens and lock the cursor again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameUI : MonoBehaviour
{
    /// <summary>
    /// Each heart stands for 10 hp, in order: heart n is white only while hp is at least n times
    /// 10.
    /// </summary>
    public Image[] HpHearts;

    public Player playerScript;
    public GameObject thePlayer;

    public Spawner spawner;
    public Image generatingScreen;
    public Text generatingStatus;
    public Text generatingStatus2;
    public Text generatingText;

    public Text woodTxt;
    public Text rockTxt;
    public Text ironTxt;
    public Text rawIronTxt;
    public Text fpsText;

    public Slider slider;
    public GameObject sliderGameobject;

    public GameObject loadingGameobject;

    public GameObject menu;

    public GameObject buldingScreen;
    public Button buldingClose;

    public Button crafting;

    public GameObject CraftingScreen;
    public GameObject FurnaceScreen;

    public GameObject fpsTextObject;
    void Start()
    {
        // The player is looked up by name, so any inspector value in these two fields is replaced.
        thePlayer = GameObject.Find("Player");
        playerScript = thePlayer.GetComponent<Player>();

        // The screen ends up hidden whatever its state in the scene, with its close button wired
        // to CloseBulding.
        buldingScreen.SetActive(true);
        buldingClose.onClick.AddListener(CloseBulding);
        buldingScreen.SetActive(false);
    }

    public void GoMenu()
    {
        // The pause menu froze time, and the menu scene keeps the time scale: it starts running.
        menu.SetActive(false);
        Time.timeScale = 1;
        SceneManager.LoadScene("menu");
    }
    
    public void GoAgain()
    {
        SceneManager.LoadScene("SampleScene");
    }

    public void CloseCrafting()
    {
        CraftingScreen.SetActive(false);
        Screen.lockCursor = true;
    }

    public void CloseFurnace()
    {
        FurnaceScreen.SetActive(false);
        Screen.lockCursor = true;
    }

    public void GoContinue()
    {
        menu.SetActive(false);
        Screen.lockCursor = true;
        Time.timeScale = 1;
    }

    void CloseBulding()
    {
        buldingScreen.SetActive(false);
        Screen.lockCursor = true;
    }

    void Update()
    {
        // This is set on every frame and cleared further down once the spawner reports it is done,
        // so the loading view stays up until generation ends.
        loadingGameobject.active = true;
        generatingStatus.text = spawner.generated + " / " + spawner.toGenerate;
        // Integer division truncates before the value becomes a float: 250 of 2010 gives 25000 /
        // 2010 = 12, shown as 12% and slider 0.12.
        float value = spawner.generated * 100 / spawner.toGenerate;
        generatingStatus2.text = value + "%";
        slider.value = value / 100f;
        if (Input.GetKeyUp(KeyCode.F3))
        {
            fpsTextObject.SetActive(!fpsTextObject.active);
        }

        if (Input.GetKeyUp(KeyCode.Tab))
        {
            buldingScreen.SetActive(!buldingScreen.active);

            Screen.lockCursor = !buldingScreen.active;
        }

        // This runs before the Escape check, so closing the menu with Escape leaves time stopped
        // until the next frame sets it back to 1.
        if (menu.active == true)
        {
            Time.timeScale = 0;
            Screen.lockCursor = false;

        }
        else
        {
            Time.timeScale = 1;

        }

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            menu.SetActive(!menu.active);
            if (menu.active == false)
            {
                Screen.lockCursor = true;
            }
            else
            {
                Time.timeScale = 0;
            }
        }

        if (spawner.isGenerated)
        {
            loadingGameobject.active = false;
        }

        // Example with hp 25: hearts 1 and 2 need 10 and 20 and stay white, heart 3 needs 30 and
        // turns black.
        for (int i = 1; i < HpHearts.Length + 1; i++)
        {
            if (playerScript.hp < i * 10)
            {
                HpHearts[i - 1].color = Color.black;
            }
            else
            {
                HpHearts[i - 1].color = Color.white;
            }
        }

        woodTxt.text = PlayerPrefs.GetInt("wood_resouces").ToString();
        rockTxt.text = PlayerPrefs.GetInt("rock_resouces").ToString();
        ironTxt.text = PlayerPrefs.GetInt("iron_resouces").ToString();
        rawIronTxt.text = PlayerPrefs.GetInt("rawIron_resouces").ToString();

        fpsText.text = "FPS: " + (int)(1f / Time.smoothDeltaTime);
    }
}
