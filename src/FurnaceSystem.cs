/*
 * Smelts one unit of ore per click. CraftRes needs at least woodNeeded wood and one unit under the
 * oreNeeded key. It spends the wood and one ore and adds one to the orecrafted key, all in
 * PlayerPrefs. Update colours buttonDecorate blue when that same condition holds and red
 * otherwise, so the button shows whether a click would succeed.
 */
using UnityEngine;
using UnityEngine.UI;

public class FurnaceSystem : MonoBehaviour
{
    public int woodNeeded = 2;
    public string oreNeeded = "none_resouces";
    public string orecrafted = "none_resouces";
    public Image buttonDecorate; 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void CraftRes()
    {
        if (PlayerPrefs.GetInt("wood_resouces") >= woodNeeded && PlayerPrefs.GetInt(oreNeeded) > 0)
        {
            PlayerPrefs.SetInt("wood_resouces", PlayerPrefs.GetInt("wood_resouces") - woodNeeded);
            PlayerPrefs.SetInt(oreNeeded, PlayerPrefs.GetInt(oreNeeded) - 1);
            PlayerPrefs.SetInt(orecrafted, PlayerPrefs.GetInt(orecrafted) + 1);
        }
    }   

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("wood_resouces") >= woodNeeded && PlayerPrefs.GetInt(oreNeeded) >= 1)
        {
            buttonDecorate.color = Color.blue;
        }
        else
        {
            buttonDecorate.color = Color.red; 
        }
    }
}
