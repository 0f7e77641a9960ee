/*
 * Builds the world and keeps spawning life around the player. At start a coroutine places houses,
 * trees, rocks, iron and a second tree type at random spots across a fixed area, counting each one
 * in generated so GameUI can show progress, and sets isGenerated two seconds after the last batch.
 * Alongside it, InvokeRepeating timers drop foxes, bees, raspberries, sticks, mini rocks,
 * mushrooms, jump plants and mushroom monsters at random points in a square around the player,
 * whose bounds Update refreshes each frame. Every spawn uses a fixed height and no rotation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Spawner : MonoBehaviour
{
    /// <summary>
    /// Update overwrites these four bounds from the player's position every frame, so the values
    /// set here only hold before the first Update.
    /// </summary>
    public int minX = 121;
    public int maxX = 990;

    public int minZ = 75;
    public int maxZ = 946;

    public int normalY = 10;

    /// <summary>
    /// This is the world-generation area. The ints select Random.Range's int overload, whose upper
    /// bound is excluded, so with these values x falls in -990 to 989 and z in -900 to 945.
    /// </summary>
    public int minGenarateX = -990;
    public int maxGenarateX = 990;

    public int minGenarateZ = -900;
    public int maxGenarateZ = 946;

    public int normalGenarateY = 40;

    /// <summary>
    /// The four large counts are generated only in whole batches of 100: 550 gives 5 batches, so
    /// 500 objects.
    /// </summary>
    public int treesToGenarate = 500;
    public int trees2ToGenarate = 500;
    public int rocksToGenarate = 500;
    public int ironToGenarate = 500;
    public int houseToGenarate = 10;

    public GameObject rock;
    public GameObject tree;
    public GameObject tree2;
    public GameObject iron;

    public GameObject foxPrefab;
    public GameObject beePrefab;
    public GameObject rasberryPrefab;

    public GameObject player;

    public GameObject stickPrefab;

    public GameObject mrockPrefab;
    public GameObject mushroomPrefab;
    public GameObject mushroomMonsterPrefab;

    public GameObject jumpPlantPrefab;

    public GameObject houseStructurePrefab;

    /// <summary>
    /// GameUI reads toGenerate and generated for the progress bar, and isGenerated hides its
    /// loading view.
    /// </summary>
    public int toGenerate;
    public int generated;
    public bool isGenerated;

    void Start()
    {
        // With the defaults this is 500 * 4 + 10 = 2010. It equals the final generated count only
        // when each of the four large counts is a multiple of 100.
        toGenerate = treesToGenarate + rocksToGenarate + ironToGenarate + trees2ToGenarate + houseToGenarate;

        // The tick count is cast to int, which keeps its low 32 bits, so the seed differs from run
        // to run.
        UnityEngine.Random.InitState((int)DateTime.Now.Ticks);

        // The arguments are the first delay and the repeat interval in seconds: foxes first appear
        // after 120 s, then every 50 s.
        InvokeRepeating(nameof(spawnFox), 120f, 50f);
        InvokeRepeating(nameof(spawnBee), 120f, 34f);
        InvokeRepeating(nameof(spawnRasberry), 10f, 8f);
        InvokeRepeating(nameof(spawnStick), 5f, 8f);
        InvokeRepeating(nameof(spawnMiniRock), 7f, 9f);
        InvokeRepeating(nameof(spawnMushroom), 16f, 20f);

        InvokeRepeating(nameof(spawnjumpPlant), 60f, 50f);

        InvokeRepeating(nameof(spawnMushroomMonster), 200f, 60f);

		// Generation runs as a coroutine so frames keep rendering, and the HUD's progress keeps
		// updating, while objects are placed.
		StartCoroutine(generateWorld());
    }

    void Update()
    {
        // The cast truncates toward zero: a player at x 100.7 gives bounds 80 to 120, and with the
        // excluded upper bound a spawn lands on a whole x from 80 to 119.
        minX = (int)player.transform.position.x - 20;
        maxX = (int)player.transform.position.x + 20;
        minZ = (int)player.transform.position.z - 20;
        maxZ = (int)player.transform.position.z + 20;
    }

    void spawnFox()
    {
        float randomX = UnityEngine.Random.Range(minX, maxX);
        float randomZ = UnityEngine.Random.Range(minZ, maxZ);
        float y = normalY;
        // Ambient spawns appear at height normalY + 10, which is 20 with the default, whatever the
        // ground below.
        Vector3 position = new Vector3(randomX, y + 10, randomZ);

        Instantiate(foxPrefab, position, Quaternion.identity);

        Debug.Log("spawned fox at " + position + " Pp: " + player.transform.position);
    }

    void spawnjumpPlant()
    {
        float randomX = UnityEngine.Random.Range(minX, maxX);
        float randomZ = UnityEngine.Random.Range(minZ, maxZ);
        float y = normalY;
        Vector3 position = new Vector3(randomX, y + 10, randomZ);

        Instantiate(jumpPlantPrefab, position, Quaternion.identity);

        Debug.Log("spawned jumpPlant at " + position + " Pp: " + player.transform.position);
    }

    void spawnBee()
    {
        float randomX = UnityEngine.Random.Range(minX, maxX);
        float randomZ = UnityEngine.Random.Range(minZ, maxZ);
        float y = normalY;
        Vector3 position = new Vector3(randomX, y + 10, randomZ);

        Instantiate(beePrefab, position, Quaternion.identity);

        Debug.Log("spawned bee at " + position + " Pp: " + player.transform.position);
    }

    void spawnRasberry()
    {
        float randomX = UnityEngine.Random.Range(minX, maxX);
        float randomZ = UnityEngine.Random.Range(minZ, maxZ);
        float y = normalY;
        Vector3 position = new Vector3(randomX, y + 10, randomZ);

        Instantiate(rasberryPrefab, position, Quaternion.identity);

        Debug.Log("spawned rasberry at " + position + " Pp: " + player.transform.position);
    }

    void spawnMushroom()
    {
        float randomX = UnityEngine.Random.Range(minX, maxX);
        float randomZ = UnityEngine.Random.Range(minZ, maxZ);
        float y = normalY;
        Vector3 position = new Vector3(randomX, y + 10, randomZ);

        Instantiate(mushroomPrefab, position, Quaternion.identity);

        Debug.Log("spawned Mushroom at " + position + " Pp: " + player.transform.position);
    }

    void spawnMushroomMonster()
    {
        float randomX = UnityEngine.Random.Range(minX, maxX);
        float randomZ = UnityEngine.Random.Range(minZ, maxZ);
        float y = normalY;
        Vector3 position = new Vector3(randomX, y + 10, randomZ);

        Instantiate(mushroomMonsterPrefab, position, Quaternion.identity);

        Debug.Log("spawned Mushroom monster at " + position + " Pp: " + player.transform.position);
    }

    void spawnStick()
    {
        float randomX = UnityEngine.Random.Range(minX, maxX);
        float randomZ = UnityEngine.Random.Range(minZ, maxZ);
        float y = normalY;
        Vector3 position = new Vector3(randomX, y + 10, randomZ);

        Instantiate(stickPrefab, position, Quaternion.identity);

        Debug.Log("spawned stick at " + position + " Pp: " + player.transform.position);
    }

    void spawnMiniRock()
    {
        float randomX = UnityEngine.Random.Range(minX, maxX);
        float randomZ = UnityEngine.Random.Range(minZ, maxZ);
        float y = normalY;
        Vector3 position = new Vector3(randomX, y + 10, randomZ);

        Instantiate(mrockPrefab, position, Quaternion.identity);

        Debug.Log("spawned mini rock at " + position + " Pp: " + player.transform.position);
    }

    void spawnTree()
    {
        // Generated objects use the fixed world area rather than the player-centred one, at height
        // normalGenarateY + 10, which is 50 by default.
        float randomX = UnityEngine.Random.Range(minGenarateX, maxGenarateX);
        float randomZ = UnityEngine.Random.Range(minGenarateZ, maxGenarateZ);
        float y = normalGenarateY;
        Vector3 position = new Vector3(randomX, y + 10, randomZ);

        Instantiate(tree, position, Quaternion.identity);

        Debug.Log("generated tree at " + position + " Pp: " + player.transform.position);
    }

    void spawnRock()
    {
        float randomX = UnityEngine.Random.Range(minGenarateX, maxGenarateX);
        float randomZ = UnityEngine.Random.Range(minGenarateZ, maxGenarateZ);
        float y = normalGenarateY;
        Vector3 position = new Vector3(randomX, y + 10, randomZ);

        Instantiate(rock, position, Quaternion.identity);

        Debug.Log("generated rock at " + position + " Pp: " + player.transform.position);
    }

    void spawnIron()
    {
        float randomX = UnityEngine.Random.Range(minGenarateX, maxGenarateX);
        float randomZ = UnityEngine.Random.Range(minGenarateZ, maxGenarateZ);
        float y = normalGenarateY;
        Vector3 position = new Vector3(randomX, y + 10, randomZ);

        Instantiate(iron, position, Quaternion.identity);

        Debug.Log("generated iron at " + position + " Pp: " + player.transform.position);
    }
    void spawnTree2()
    {
        float randomX = UnityEngine.Random.Range(minGenarateX, maxGenarateX);
        float randomZ = UnityEngine.Random.Range(minGenarateZ, maxGenarateZ);
        float y = normalGenarateY;
        Vector3 position = new Vector3(randomX, y + 10, randomZ);

        Instantiate(tree2, position, Quaternion.identity);

        Debug.Log("generated tree2 at " + position + " Pp: " + player.transform.position);
    }
    void spawnHouse()
    {
        float randomX = UnityEngine.Random.Range(minGenarateX, maxGenarateX);
        float randomZ = UnityEngine.Random.Range(minGenarateZ, maxGenarateZ);
        float y = normalGenarateY;
        Vector3 position = new Vector3(randomX, y + 10, randomZ);

        Instantiate(houseStructurePrefab, position, Quaternion.identity);

        Debug.Log("generated house at " + position + " Pp: " + player.transform.position);
    }

    IEnumerator generateWorld()
    {
        // The cursor stays free during generation and is locked again at the end.
        Screen.lockCursor = false;

        // Houses are placed one per wait, unlike the batches of 100 below.
        for (int i = 0; i < houseToGenarate; i++)
        {
            spawnHouse();
            generated++;
            // Any WaitForSeconds resumes on a later frame, so this tiny delay mainly hands one
            // frame to the rest of the game between steps.
            yield return new WaitForSeconds(0.001f);
        }

        // Integer division drops any remainder under 100.
        for (int i = 0; i < treesToGenarate / 100; i++)
        {
            Screen.lockCursor = false;

            for (int j = 0; j < 100; j++)
            {
                spawnTree();
                generated++;
            }

            yield return new WaitForSeconds(0.001f);
        }

        print("Spawned trees, spawning rocks");

        for (int i = 0; i < rocksToGenarate / 100; i++)
        {
            for (int j = 0; j < 100; j++)
            {
                spawnRock();
                generated++;
            }

            yield return new WaitForSeconds(0.001f);
        }

        for (int i = 0; i < ironToGenarate / 100; i++)
        {
            for (int j = 0; j < 100; j++)
            {
                spawnIron();
                generated++;
            }

            yield return new WaitForSeconds(0.001f);
        }
        for (int i = 0; i < trees2ToGenarate / 100; i++)
        {
            for (int j = 0; j < 100; j++)
            {
                spawnTree2();
                generated++;
            }

            yield return new WaitForSeconds(0.001f);
        }

        Screen.lockCursor = true;

        // isGenerated only turns true two seconds after the cursor is locked, which keeps the
        // loading view up a little longer.
        yield return new WaitForSeconds(2f);

        isGenerated = true;
    }
}
