/*
 * Runs a fox enemy that chases, bites and takes damage from the player. Update keeps the model on
 * this object and recolours hearts from hp. It drains hp while the player attacks and the trigger
 * flag is set, walks toward the player between 5 and 20 units, and removes the fox beyond 60
 * units. attack, invoked every 0.2 seconds after 0.3 seconds, hurts the player while the attacking
 * flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fox : MonoBehaviour
{
    public bool attacking;
    public bool canBeAttacked;

    public float   hp = 300; 
    public float speed = 6;
    public float playerStartGiveHp = 15;
    public int   attackHp = 1; 

    public int hpInHeart = 100; 

    public Player playerScript; 
    public GameObject thePlayer;
    public Image[] HpHearts;

    public GameObject model; 
    public GameObject canvas;

    int fToGiveHp = 0; 


    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("attack", 0.3f, 0.2f);
        thePlayer = GameObject.Find("Player");

        playerScript = thePlayer.GetComponent<Player>();

        canvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(model)
        {
            model.transform.position = this.gameObject.transform.position;
        }

        setHp();

        // Unlike Boss there is no distance check here; the trigger flag and attack mode alone
        // drain weapon level plus one hp per frame.
        if (canBeAttacked && playerScript.AtackMode == true)
        {
            hp -= PlayerPrefs.GetInt("weapon")+1;
        }

        // The fox is removed below 6 hp. With the default 300 hp and weapon 0, that happens after
        // 295 attacking frames.
        if (hp < 6)
        {
            Destroy(this.gameObject);
        }

        float playerDistance = Vector3.Distance(thePlayer.transform.position, transform.position);

        // attacking comes from the previous frame's distance. The fox stops chasing once within 5
        // units and resumes when the player moves away.
        if(playerDistance < 20 && playerDistance > 5 && attacking == false)
        {
            var directionThePlayer = thePlayer.transform.rotation.eulerAngles;
            directionThePlayer = new Vector3(directionThePlayer.x, directionThePlayer.y - 180, directionThePlayer.z);
            this.gameObject.transform.rotation = Quaternion.Euler(directionThePlayer);

            transform.position = Vector3.MoveTowards(this.transform.position, thePlayer.transform.position, speed * Time.deltaTime);

            if(model)
            {
                model.GetComponent<Animator>().Play("Walk");
            }
        }

        if(playerDistance > 60)
        {
            Destroy(this.gameObject);
        }

        if (playerDistance < 5)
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
        // Heart i (1-based) turns black once hp drops below i * hpInHeart. For example, with
        // hpInHeart 100 and hp 250, hearts 1 and 2 stay white and heart 3 onward turns black.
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
                model.GetComponent<Animator>().Play("Fox_Attack_Paws");
            }
            
                // With the defaults this removes 1 player hp every 0.2 seconds, so 5 hp per second
                // in range.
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
