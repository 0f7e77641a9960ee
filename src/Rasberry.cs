/*
 * A raspberry that heals the player. It follows the same rules as the mini rock pickup (the Mouse
 * trigger, the 6-unit reach, the E key and removal beyond 60 units), but eating it adds AddHp to
 * the player's hp instead of a resource.
 */
using UnityEngine;
using UnityEngine.UI;
public class Rasberry : MonoBehaviour
{
    public float AddHp = 10;

    public bool canBeEatten;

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
        // Distance is measured from the player's position, so the Mouse trigger alone is not
        // enough: it and the 6-unit reach must both hold.
        var distance = Vector3.Distance(thePlayer.transform.position, transform.position);
        if (distance < 6)
        {

            if (canBeEatten)
            {
                if (Input.GetKey("e") == true)
                {
                    // AddHp is cast to int, which truncates: 10.7 would add 10 hp.
                    playerScript.hp = playerScript.hp + (int)AddHp;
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
            canBeEatten = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Mouse")
        {
            Canvas.SetActive(false);
            canBeEatten = false;
        }
    }
}
