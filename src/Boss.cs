/*
 * Runs a boss enemy that chases the player, deals timed damage and loses health while the player
 * attacks it. Each frame Update turns the boss and its health canvas to the player's rotation
 * minus 180 degrees of yaw. It then recolours the heart images from hp, subtracts weapon-based
 * damage and moves the boss toward the player while it is not attacking. The attacking flag, set
 * under 8 units, is read by attack, which InvokeRepeating calls every 2 seconds after a 5-second
 * delay. The trigger handlers gate damage to the boss and canvas visibility on an object tagged
 * "Mouse".
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss : MonoBehaviour
{
    public bool attacking;
    public bool canBeAttacked;

    public float   hp = 6000; 
    public float speed = 6;
    public float playerStartGiveHp = 15;
    public int   attackHp = 6; 

    public int hpInHeart = 600; 

    public Player playerScript; 
    public GameObject thePlayer;
    public Image[] HpHearts;

    public GameObject model; 
    public GameObject canvas;

    int fToGiveHp = 0; 


    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("attack", 5.0f, 2);
        thePlayer = GameObject.Find("Player");

        playerScript = thePlayer.GetComponent<Player>();

        canvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        float playerDistance = Vector3.Distance(thePlayer.transform.position, transform.position);

        var directionThePlayer = thePlayer.transform.rotation.eulerAngles;
        directionThePlayer = new Vector3(directionThePlayer.x, directionThePlayer.y - 180, directionThePlayer.z);
        canvas.transform.rotation = Quaternion.Euler(directionThePlayer);
        this.gameObject.transform.rotation = Quaternion.Euler(directionThePlayer);

        if(model)
        {
            model.transform.position = this.gameObject.transform.position;
        }

        setHp();

        if (canBeAttacked && playerDistance < 8 && playerScript.AtackMode == true)
        {
            // Damage per frame is the saved weapon level plus one, so weapon 0 removes 1 hp each
            // frame while all three conditions hold.
            hp -= PlayerPrefs.GetInt("weapon")+1;
        }

        if(hp < 8)
        {
            Destroy(this.gameObject);
        }

        if (hp < 500)
        {
            model.GetComponent<Animator>().Play("Death");
        }

        if (playerDistance > 5 && attacking == false)
        {
            transform.position = Vector3.MoveTowards(this.transform.position, thePlayer.transform.position, speed * Time.deltaTime);

            if(model)
            {
                model.GetComponent<Animator>().Play("Idle");
            }
        }

        // The chase above needs attacking to be false, so between 5 and 8 units the boss stands
        // still and only the timed attack runs.
        if (playerDistance < 8)
        {
            attacking = true;
        }
        else
        {
            attacking = false;
        } 
    }
    void setHp()
    {
        // Heart i (1-based) turns black once hp falls below i * hpInHeart. For example, with
        // hpInHeart 600 and hp 1500, hearts 1 and 2 stay white and heart 3 onward turns black.
        for (int i = 1; i < HpHearts.Length+1; i++)
        {
            if (hp < i * hpInHeart)
            {
                HpHearts[i - 1].color = Color.black;
            }
            else
            {
                HpHearts[i - 1].color = Color.white;
            }
        }
    }
    void attack()
    {
        if (attacking == true)
        {
            if (model)
            {
                model.GetComponent<Animator>().Play("Move");
            }  
                // With the defaults this removes 6 player hp every 2 seconds while attacking.
                playerScript.hp = playerScript.hp - attackHp;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Mouse")
        {
            canvas.SetActive(true);
            canBeAttacked = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Mouse")
        {
            canvas.SetActive(false);
            canBeAttacked = false;
        }
    }
}
