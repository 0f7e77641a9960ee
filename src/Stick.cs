/*
 * Works as a pickup that adds Value to the saved wood_resouces count when E is held within 6 units
 * of the player while the Mouse-tagged trigger overlaps it. It destroys itself once the player is
 * more than 60 units away, and each frame turns its Canvas to the player's rotation.
 */
using UnityEngine;

public class Stick : MonoBehaviour
{
    public bool canBePicked;
    public Player playerScript;

    public GameObject Canvas;
    public GameObject thePlayer;

    public int Value = 5;

    public float AddHp = 10;
    void Start()
    {
        thePlayer = GameObject.Find("Player");
        playerScript = thePlayer.GetComponent<Player>();
        Canvas.SetActive(false);
    }

    void Update()
    {
        float distance = Vector3.Distance(thePlayer.transform.position, transform.position);
        if(distance < 6 && canBePicked && Input.GetKey("e"))
        {
            // With Value 5 and a stored total of 12, the key becomes 17; GetInt gives 0 for a key
            // that was never set.
            PlayerPrefs.SetInt("wood_resouces", PlayerPrefs.GetInt("wood_resouces") + Value);
            Destroy(gameObject);
        }

        if(distance > 60)
        {
            Destroy(gameObject);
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
            canBePicked = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Mouse")
        {
            Canvas.SetActive(false);
            canBePicked = false;
        }
    }

}
