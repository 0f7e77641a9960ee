using UnityEngine;

/// <summary>
/// Spawner with no behaviour yet.
/// </summary>
public class TreeSpawner : MonoBehaviour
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
