using UnityEngine;

/// <summary>
/// Locks the cursor at start; Escape releases it and nothing here locks it again.
/// </summary>
public class mouse : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Screen.lockCursor = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Screen.lockCursor = false;
        }

    }
}
