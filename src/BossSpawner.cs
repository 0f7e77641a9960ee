/*
 * Spawns the boss once the saved weapon level exceeds 16, checking every 30 seconds after a
 * 10-second delay. On spawn it places the boss 50 units up and diagonally off the player and swaps
 * game music for boss music. It also lowers player hp to 100 if it is above 110 and shows the boss
 * text. Finally it destroys this spawner, which ends the repeating check.
 */
using UnityEngine;

public class BossSpawner : MonoBehaviour
{
    public int minX = 121;
    public int maxX = 990;
    public int minZ = 75;
    public int maxZ = 946;
    public int normalY = 10;
    public GameObject boss;
    public GameObject player;

    public GameObject bossText;
    public GameObject gameMusic;
    public GameObject bossMusic;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("BossStart", 10f, 30f);
    }
    void BossStart()
    {
        if(PlayerPrefs.GetInt("weapon") > 16)
        {
            Instantiate(boss, new Vector3(player.transform.position.x + 50, player.transform.position.y + 50, player.transform.position.z + 50), Quaternion.identity);
            Debug.Log("RESTED Boss " + this.gameObject.transform.position + " Pp: " + player.transform.position);

            gameMusic.SetActive(false);
            bossMusic.SetActive(true);

            if(player.GetComponent<Player>().hp > 110)
            {
                player.GetComponent<Player>().hp = 100;
            }

            bossText.SetActive(true);

            Destroy(this.gameObject);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
