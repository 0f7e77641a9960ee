/*
 * A small rock pickup. While the object tagged Mouse overlaps its trigger and the player is within
 * 6 units, holding E adds Value to the rock count in PlayerPrefs and destroys the rock. It also
 * destroys itself once the player is more than 60 units away, and its label canvas copies the
 * player's rotation each frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class MiniRock : MonoBehaviour
{
    public int Value = 5;
    public float AddHp = 10;

    public bool canBePicked;

    public Player playerScript;
    public GameObject Canvas;
    public GameObject thePlayer;
    void Start()
    {
        thePlayer = GameObject.Find("Player");
        playerScript = thePlayer.GetComponent<Player>();

        Canvas.SetActive(false);
    }

    void Update()
    {
        var distance = Vector3.Distance(thePlayer.transform.position, transform.position);
        if (distance < 6)
        {

            if (canBePicked)
            {
                // GetKey stays true while E is held, but the object is gone after this frame, so
                // one pickup adds Value only once.
                if (Input.GetKey("e") == true)
                {
                    PlayerPrefs.SetInt("rock_resouces", PlayerPrefs.GetInt("rock_resouces") + Value);
                    Destroy(this.gameObject);
                }
            }
        }

        if (distance > 60)
        {
            Destroy(this.gameObject);
        }

        lookAtCamera();
    }

    void lookAtCamera()
    {
        Canvas.transform.rotation = Quaternion.Euler(thePlayer.transform.rotation.eulerAngles);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Mouse")
        {
            Canvas.SetActive(true);
            canBePicked = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Mouse")
        {
            Canvas.SetActive(false);
            canBePicked = false;
        }
    }
}
