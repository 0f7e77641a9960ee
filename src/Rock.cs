/*
 * A mineable rock node that works like the iron node but pays into the rock count. While the
 * object tagged Mouse overlaps its trigger and the player is in attack mode, hp climbs each frame
 * by the weapon level plus one. When hp passes maxHp, Value is added to rock_resouces in
 * PlayerPrefs and the rock is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rock : MonoBehaviour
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

        // The test is strictly greater: with weapon 0 and maxHp 20, hp must reach 21, which takes
        // 21 attacking frames.
        if (hp > maxHp)
        {
            PlayerPrefs.SetInt("rock_resouces", PlayerPrefs.GetInt("rock_resouces") + Value);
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
