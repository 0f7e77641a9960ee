/*
 * A mineable iron node that the player breaks by holding the object tagged Mouse over its trigger
 * while in attack mode. Each such frame raises hp, the damage taken, by the saved weapon level
 * plus one and plays the hit sound at a random pitch. Once hp passes maxHp, Value is added to the
 * raw iron count in PlayerPrefs and the node destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Iron : MonoBehaviour
{
    public Player playerScript;
    public GameObject thePlayer;

    public GameObject cnv;
    public int Value = 5;

    public AudioSource audio;

    public Text hpTxt;
    void Start()
    {
        thePlayer = GameObject.Find("Player");
        playerScript = thePlayer.GetComponent<Player>();

        cnv.SetActive(false);
    }

    public bool canBeDestroyed;
    public int hp;
    public int maxHp;

    void Update()
    {
        if (canBeDestroyed)
        {
            if (playerScript.AtackMode)
            {
                audio.mute = false;
                audio.pitch = (Random.Range(0.7f, 1.2f));
                // With weapon 2 and maxHp 30, hp rises by 3 per frame from 0 and first exceeds 30
                // on the eleventh frame, at 33.
                hp += PlayerPrefs.GetInt("weapon") + 1;
            }
            else
            {
                audio.mute = true;

            }
        }
        else
        {
            audio.mute = true;

        }

        if (hp > maxHp)
        {
            PlayerPrefs.SetInt("rawIron_resouces", PlayerPrefs.GetInt("rawIron_resouces") + Value);
            Destroy(gameObject);

        }


        cnv.transform.rotation = Quaternion.Euler(thePlayer.transform.rotation.eulerAngles);

        hpTxt.text = hp.ToString() + " / " + maxHp.ToString();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Mouse")
        {
            canBeDestroyed = true;
            cnv.SetActive(true);

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Mouse")
        {
            canBeDestroyed = false;
            cnv.SetActive(false);

        }
    }
}
