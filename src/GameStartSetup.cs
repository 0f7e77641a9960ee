/*
 * Moves the player to the checkpoint whose index equals the saved "Checkpoint" value. GetInt
 * returns 0 when the key is unset, so checkpoint 0 is used, and an out-of-range value leaves the
 * player where it is.
 */
using UnityEngine;

public class GameStartSetup : MonoBehaviour
{
    public GameObject player;
    public GameObject[] checkpoints; 
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < checkpoints.Length; i++)
        {
            if(PlayerPrefs.GetInt("Checkpoint") == i)
            {
                player.transform.position = checkpoints[i].transform.position; 
                player.transform.rotation = checkpoints[i].transform.rotation;
            }
        }
    }
}
