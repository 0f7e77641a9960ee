/*
 * Handles a build button and the placement that follows it. BulidCrafting checks the saved wood,
 * rock and iron counts and spends them. It then hides the Bulid object, instantiates toBulid at
 * the mouse object's position and enters placement mode. Update keeps the new object on the mouse
 * until the left button is pressed, which fixes it in place.
 */
using UnityEngine;

public class CraftingButton : MonoBehaviour
{
    public int woodNeeded = 8;
    public GameObject Bulid;

    public int rockNeeded;
    public int ironNeeded;

    public GameObject toBulid;
    public GameObject bulided;

    public GameObject mouse;

    public bool isInBulid;

    public GameObject CraftingScreen;

    public GameObject FurnaceScreen;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void BulidCrafting()
    {
        // All three counts must meet their requirement; with rockNeeded and ironNeeded left at 0,
        // only wood matters.
        if(PlayerPrefs.GetInt("wood_resouces") >= woodNeeded && PlayerPrefs.GetInt("rock_resouces") >= rockNeeded && PlayerPrefs.GetInt("iron_resouces") >= ironNeeded)
        {
            Bulid.SetActive(false);
            isInBulid = true;
            bulided = Instantiate(toBulid);
            bulided.transform.position = mouse.transform.position;
            Screen.lockCursor = true;
            PlayerPrefs.SetInt("wood_resouces", PlayerPrefs.GetInt("wood_resouces") -  woodNeeded);
            PlayerPrefs.SetInt("rock_resouces", PlayerPrefs.GetInt("rock_resouces") - rockNeeded);
            PlayerPrefs.SetInt("iron_resouces", PlayerPrefs.GetInt("iron_resouces") - ironNeeded);
            // Gives the placed station the screen it opens, chosen by the prefab's name.
            if (toBulid.name == "Crafting")
            {
                bulided.GetComponent<Crafting>().CraftingScreen = CraftingScreen;
            }
            else if(toBulid.name == "Furnace")
            {
                bulided.GetComponent<Furnace>().FurnaceScreen = FurnaceScreen;
            }

        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isInBulid)
        {
            bulided.transform.position = mouse.transform.position;

            print("bulided.transform.position " + bulided.transform.position + " mouse.transform.position " + mouse.transform.position);
        }

        if(isInBulid && Input.GetMouseButtonDown(0))
        {
            // Anything other than Floor, Wall and Wall2 gets a Rigidbody and falls under physics;
            // those three stay static on layer 0.
            if(toBulid.name != "Floor" && toBulid.name != "Wall" && toBulid.name != "Wall2")
            {
                bulided.AddComponent<Rigidbody>();
            }
            else
            {
                bulided.layer = 0;
            }

            // The collider and audio are enabled only on placement, so toBulid must carry both a
            // BoxCollider and an AudioSource.
            bulided.GetComponent<BoxCollider>().enabled = true;

            bulided.GetComponent<AudioSource>().enabled = true;
            isInBulid = false;

            print("bulided");

        }
    }
}
