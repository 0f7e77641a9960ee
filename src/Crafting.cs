/*
 * Marks a placed crafting station. While an object tagged "Mouse" is inside its trigger, a prompt
 * canvas shows, and holding E within 10 units of the player opens the crafting screen and unlocks
 * the cursor. The prompt is turned to the player's rotation every frame. CraftingButton assigns
 * CraftingScreen right after instantiating this object.
 */
using UnityEngine;

public class Crafting : MonoBehaviour
{
    public bool canBeOpened;
    public GameObject Canvas;
    public GameObject thePlayer;

    public GameObject CraftingScreen; 

    // Start is called before the first frame update
    void Start()
    {
        thePlayer = GameObject.Find("Player");

        Canvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        float playerDistance = Vector3.Distance(thePlayer.transform.position, transform.position);

        if(playerDistance < 10 && canBeOpened == true && Input.GetKey("e"))
        {
            CraftingScreen.SetActive(true);

            // The cursor is unlocked so the crafting screen's buttons can be clicked;
            // CraftingButton locks it again when placement starts.
            Screen.lockCursor = false;
        }

        lookAtCamera();

    }
    void lookAtCamera()
    {
        Canvas.transform.rotation = Quaternion.Euler(thePlayer.transform.rotation.eulerAngles);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Mouse")
        {
            Canvas.SetActive(true);
            canBeOpened = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Mouse")
        {
            Canvas.SetActive(false);
            canBeOpened = false;
        }
    }
}
