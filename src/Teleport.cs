using UnityEngine;

/// <summary>
/// Snaps this object to toTp's position every frame.
/// </summary>
public class Teleport : MonoBehaviour
{
    public GameObject toTp;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.position = toTp.transform.position;
    }
}
