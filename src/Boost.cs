/*
 * Lets the player collect a jump boost. While an object tagged "Mouse" is inside this trigger, a
 * prompt canvas shows. Holding E within 6 units of the player then adds boostValue to the saved
 * "boost_jump" count and destroys the pickup. The pickup also removes itself once the player is
 * more than 60 units away, and each frame its canvas is turned to the player's rotation.
 */
using UnityEngine;

public class Boost : MonoBehaviour
{
    public bool canBeEatten;
    public string AddBoost = "boost_jump";

    public int boostValue = 1; 

    public Player playerScript;
    public GameObject Canvas;
    public GameObject thePlayer;

    void Start()
    {
        thePlayer = GameObject.Find("Player");

        playerScript = thePlayer.GetComponent<Player>();

        Canvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        float playerDistance = Vector3.Distance(thePlayer.transform.position, transform.position);

        if(playerDistance < 6 && canBeEatten == true && Input.GetKey("e"))
        {
            // GetInt returns 0 for a missing key, so the first pickup at boostValue 1 stores 1.
            // The object is destroyed the same frame, so holding E does not add twice.
            PlayerPrefs.SetInt("boost_jump", PlayerPrefs.GetInt("boost_jump") + boostValue);
            Destroy(this.gameObject);
        }
        

        if(playerDistance > 60)
        {
            Destroy(this.gameObject);
        }

        lookAtCamera();

    }
    void lookAtCamera()
    {
        Canvas.transform.rotation = Quaternion.Euler(thePlayer.transform.rotation.eulerAngles);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Mouse")
        {
            Canvas.SetActive(true);
            canBeEatten = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Mouse")
        {
            Canvas.SetActive(false); 
            canBeEatten = false;
        }
    }
}
