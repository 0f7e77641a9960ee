/*
 * Works as a choppable tree. While the Mouse-tagged trigger overlaps it and the Player's AtackMode
 * is true, each frame adds the saved weapon level plus one to hp and plays its sound at a random
 * pitch. Once hp passes maxHp, it adds treeValue to the saved wood_resouces count and destroys
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tree : MonoBehaviour
{
    public Player playerScript;
    public GameObject thePlayer;
    public GameObject cnv;
    public AudioSource audio;
    public int treeValue = 12;

    public bool canBeDestroyed;
    public int hp;
    public int maxHp;
    public Text hpTxt;
    void Start()
    {
        thePlayer = GameObject.Find("Player");
        playerScript = thePlayer.GetComponent<Player>();
        cnv.SetActive(false);
    }

    void Update()
    {
        if (canBeDestroyed)
        {
            if (playerScript.AtackMode == true)
            {
                audio.mute = false;
                audio.pitch = Random.Range(0.7f, 1.2f);
                // The increase happens once per frame, not once per swing: with weapon 0 and maxHp
                // 20, hp must reach 21, so the tree falls after 21 frames of attack.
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
            PlayerPrefs.SetInt("wood_resouces",PlayerPrefs.GetInt("wood_resouces") + treeValue);
            Destroy(gameObject);
        }
        cnv.transform.rotation = Quaternion.Euler(thePlayer.transform.rotation.eulerAngles);

        // Shows progress as hp over maxHp, for example 7 / 20.
        hpTxt.text = hp.ToString() + " / " + maxHp.ToString();
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Mouse")
        {
            canBeDestroyed = true;
            cnv.SetActive(true);
        }else if (other.gameObject.tag == "Weapon")
        {
            Debug.Log("ciosek2");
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
