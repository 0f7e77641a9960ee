using UnityEngine;

public class FixError : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Negative saved iron is clamped back to zero every frame. Other resources are not
        // clamped.
        if(PlayerPrefs.GetInt("iron_resouces") < 0)
        {
            PlayerPrefs.SetInt("iron_resouces", 0);
        }
    }
}
