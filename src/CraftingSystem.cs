/*
 * Crafts a weapon tier from saved resources. Start resets the saved "weapon" level to 0. When the
 * wood, rock and iron counts all meet their requirements, CraftWeapon deducts them and stores this
 * button's weapon number as the level. It then hides every object in weapons and shows
 * PlayerWeapon. Boss, Fox and BossSpawner read that saved level for damage and boss spawning.
 */
using UnityEngine;

public class CraftingSystem : MonoBehaviour
{
    public int woodNeeded = 8;
    public GameObject Bulid;

    public int rockNeeded;
    public int ironNeeded;

    public int weapon;
    public GameObject PlayerWeapon;

    public GameObject[] weapons;

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("weapon", 0);
    }
    public void CraftWeapon()
    {
        if (PlayerPrefs.GetInt("wood_resouces") >= woodNeeded && PlayerPrefs.GetInt("rock_resouces") >= rockNeeded && PlayerPrefs.GetInt("iron_resouces") >= ironNeeded)
        {
            print("Crafted");
            PlayerPrefs.SetInt("wood_resouces", PlayerPrefs.GetInt("wood_resouces") - woodNeeded);
            PlayerPrefs.SetInt("rock_resouces", PlayerPrefs.GetInt("rock_resouces") - rockNeeded);
            PlayerPrefs.SetInt("iron_resouces", PlayerPrefs.GetInt("iron_resouces") - ironNeeded);
            PlayerPrefs.SetInt("weapon", weapon);

            for (int i = 0; i < weapons.Length; i++)
            {
                weapons[i].SetActive(false); 
            }

            PlayerWeapon.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
