/*
 * Watches two key sequences through separate progress counters and applies one cheat effect per
 * frame. A completed move sequence makes the mouse box collider solid and shows the cheats
 * indicator. Otherwise, a completed god sequence holds player hp at 100 every frame. With neither
 * sequence complete, the collider goes back to being a trigger and the indicator hides.
 */
using UnityEngine;

public class Cheats : MonoBehaviour
{
    public int cheaterLvlMove;
    public int cheaterLvlGod;
    public Player player;
    public BoxCollider mouse;

    public GameObject cheats;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Move()
    {
        // A step only advances when the counter holds the previous value, so keys must be released
        // in order M, O, V, E. A wrong key is ignored rather than resetting progress, and Escape
        // at step 4 returns the counter to 0.
        if(Input.GetKeyUp(KeyCode.M) && cheaterLvlMove == 0)
        {
            cheaterLvlMove = 1;
            print("cheats " + cheaterLvlMove);
        }
        else if (Input.GetKeyUp(KeyCode.O) && cheaterLvlMove == 1)
        {
            cheaterLvlMove = 2;

            print("cheats " + cheaterLvlMove);
        }
        else if (Input.GetKeyUp(KeyCode.V) && cheaterLvlMove == 2)
        {
            cheaterLvlMove = 3;
            print("cheats " + cheaterLvlMove);
        }
        else if (Input.GetKeyUp(KeyCode.E) && cheaterLvlMove == 3)
        {
            cheaterLvlMove = 4;
            print("cheats " + cheaterLvlMove);
        }
        else if(Input.GetKeyUp(KeyCode.Escape) && cheaterLvlMove == 4)
        {
            cheaterLvlMove = 0;
            print("cheats " + cheaterLvlMove);
        }

    }

    void God()
    {
        // Same scheme with G, O, D; Escape at step 3 resets the counter. An O release can advance
        // both sequences at once.
        if (Input.GetKeyUp(KeyCode.G) && cheaterLvlGod == 0)
        {
            cheaterLvlGod = 1;

            print("cheats " + cheaterLvlGod);
        }
        else if (Input.GetKeyUp(KeyCode.O) && cheaterLvlGod == 1)
        {
            cheaterLvlGod = 2;

            print("cheats " + cheaterLvlGod);
        }
        else if (Input.GetKeyUp(KeyCode.D) && cheaterLvlGod == 2)
        {
            cheaterLvlGod = 3;

            print("cheats " + cheaterLvlGod);
        }
        else if (Input.GetKeyUp(KeyCode.Escape) && cheaterLvlGod == 3)
        {
            cheaterLvlGod = 0;

            print("cheats " + cheaterLvlGod);
        }
    }

    // Update is called once per frame
    void Update()
    {
        Move();
        God();

        // The move cheat takes precedence. While cheaterLvlMove is 4, the god branch is skipped,
        // so hp is not held even if the god sequence is complete.
        if (cheaterLvlMove == 4)
        {
            mouse.isTrigger = false;
            cheats.SetActive(true);
        }
        else if(cheaterLvlGod == 3)
        {
            player.hp = 100; 
            
            cheats.SetActive(true);
        }
        else
        {
            mouse.isTrigger = true;
            cheats.SetActive(false);
        }
    }
}
