using UnityEngine;

/// <summary>
/// Quest holder with no behaviour yet.
/// </summary>
public class quests : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
