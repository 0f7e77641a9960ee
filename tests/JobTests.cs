/*
 * Plays the game end to end: each test starts the host or a game through PlayerTests, drives it
 * with text commands such as click, press, hold, look and wait, passed to Host.Command one at a
 * time, then checks objects, components, saved PlayerPrefs values and the static Time, Screen and
 * Engine state. Named and Count search every object in Engine.Objects by name, active or not,
 * while GameObject.Find sees only objects active in the hierarchy. Removal is checked through the
 * implicit bool of Object, which turns false once Destroy has taken effect at the end of a frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each job of shared/JOBS.md played through example/'s scenes and commands.
public class JobTests
{
    /// <summary>
    /// Commands run in the given order, each finishing in Host.Command before the next; a hold can
    /// join several keys with a plus, as in W+LeftShift.
    /// </summary>
    static void Play(params string[] commands)
    {
        foreach (var command in commands)
        {
            Host.Command(command);
        }
    }

    /// <summary>
    /// Unlike GameObject.Find, this also matches inactive objects, which the tests need for hidden
    /// screens and panels such as LoadingScreen after it closes.
    /// </summary>
    static GameObject Named(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    static int Count(string name) => Engine.Objects.Count(o => o.name == name);

    /// <summary>
    /// Place clones the prefab references held by the Spawner component on the object named
    /// Spawner.
    /// </summary>
    static Spawner Spawner => Named("Spawner").GetComponent<Spawner>();

    // Puts a clone of the prefab on the ground straight ahead of the player, who looks along z.
    static GameObject Place(GameObject prefab, float x, float z) => Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.identity);

    [Fact]
    public void PlayLoadsTheGameScene()
    {
        Host.Start();
        Play("click Play");
        // The loading screen shows while the player is live; a null MainMenu means it is gone or
        // inactive, since Find skips inactive objects.
        Assert.True(Named("LoadingScreen").activeSelf);
        Assert.NotNull(GameObject.Find("Player"));
        Assert.Null(GameObject.Find("MainMenu"));
    }

    [Fact]
    public void QuitEndsTheGameAlsoFromThePauseMenu()
    {
        Host.Start();
        // The quit lands between 0.3 and 0.5 seconds after the click, with the loading screen up
        // in the meantime.
        Play("click Quit", "wait 0.3");
        Assert.True(Named("LoadingScreen").activeSelf);
        Assert.False(Engine.Quit);
        Play("wait 0.2");
        Assert.True(Engine.Quit);

        PlayerTests.StartGame();
        // From the pause menu the same path ends the host: Escape opens it, Menu leads to the main
        // menu, and Quit with its half-second wait sets Engine.Quit.
        Play("press Escape", "click Menu", "click Quit", "wait 0.5");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void SettingsFlipTheSavedSoundFlagsAndApplyInTheNextScene()
    {
        Host.Start();
        // Before Settings opens, a Music click changes nothing.
        Play("click Music");
        Assert.Equal(0, PlayerPrefs.GetInt("settingsSoundsMusic"));
        // Each click flips its flag between 0 and 1: one Music click gives 1, and three Sfx clicks
        // give 1, 0, 1.
        Play("click Settings", "click Music", "click Sfx", "click Sfx", "click Sfx");
        Assert.Equal(1, PlayerPrefs.GetInt("settingsSoundsMusic"));
        Assert.Equal(1, PlayerPrefs.GetInt("settingsSoundsSfx"));
        // Red marks a flag of 1 and cyan a flag of 0.
        Assert.Equal(Color.red, Named("MusicIndicator").GetComponent<Image>().color);
        Play("click Music");
        Assert.Equal(Color.cyan, Named("MusicIndicator").GetComponent<Image>().color);
        Play("click Settings");
        Assert.False(Named("SettingsPanel").activeSelf);

        // Music ends at 0 and Sfx at 1, so in the game scene a saved 1 turns that source off and 0
        // leaves it on.
        Play("click Play", "wait 0.1");
        Assert.True(Named("GameMusic").GetComponent<AudioSource>().enabled);
        Assert.False(Named("Effects").GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void TheWorldIsGeneratedBehindTheLoadingScreen()
    {
        Host.Start();
        // Console output is captured to count the rock lines and put back before the counts are
        // checked.
        var console = System.Console.Out;
        var log = new System.IO.StringWriter();
        System.Console.SetOut(log);
        Play("click Play", "wait 0.1");
        // 2010 is the 10 houses plus 500 each of trees, rocks, iron and second trees; after 0.1 s
        // the count has not reached it.
        var status = Named("Status").GetComponent<Text>().text;
        Assert.NotEqual("2010 / 2010", status);
        Assert.EndsWith(" / 2010", status);
        // One more second finishes generation, but the loading screen stays up until two further
        // seconds pass.
        Play("wait 1");
        System.Console.SetOut(console);
        Assert.Equal(500, log.ToString().Split('\n').Count(line => line.StartsWith("generated rock at")));
        Assert.Equal("2010 / 2010", Named("Status").GetComponent<Text>().text);
        Assert.Equal("100%", Named("Percent").GetComponent<Text>().text);
        Assert.Equal(1f, Named("Slider").GetComponent<Slider>().value);
        Assert.Equal(10, Count("House(Clone)"));
        Assert.Equal(500, Count("Tree(Clone)"));
        Assert.Equal(500, Count("Rock(Clone)"));
        Assert.Equal(500, Count("Iron(Clone)"));
        Assert.Equal(500, Count("Tree2(Clone)"));
        Assert.True(Named("LoadingScreen").activeSelf);
        Assert.True(Screen.lockCursor);
        Play("wait 2");
        Assert.False(Named("LoadingScreen").activeSelf);
        // The player then stands at y 1, one unit above the ground at y 0.
        Assert.Equal(1f, GameObject.Find("Player").transform.position.y);
    }

    [Fact]
    public void TimedSpawnsComeAroundThePlayerAndWaitWhilePaused()
    {
        PlayerTests.StartGame();
        // The first stick comes within 2.1 seconds, within 20 units of the start on x and z.
        Play("wait 2.1");
        var stick = Named("Stick(Clone)");
        Assert.Equal(1, Count("Stick(Clone)"));
        Assert.InRange(stick.transform.position.x, -20, 20);
        Assert.InRange(stick.transform.position.z, -20, 20);
        // Twenty paused seconds add nothing, so spawn timers count only unpaused time; 8.5 seconds
        // after Continue bring a second stick, a MiniRock and a Rasberry.
        Play("press Escape", "wait 20");
        Assert.Equal(1, Count("Stick(Clone)"));
        Assert.Equal(0, Count("Rasberry(Clone)"));
        Play("click Continue", "wait 8.5");
        Assert.Equal(2, Count("Stick(Clone)"));
        Assert.Equal(1, Count("MiniRock(Clone)"));
        Assert.Equal(1, Count("Rasberry(Clone)"));
    }

    [Fact]
    public void ThePlayerLooksWalksAndRuns()
    {
        var player = PlayerTests.StartGame().gameObject;
        var steps = player.GetComponent<AudioSource>();
        var weapon = Named("WeaponModel0").GetComponent<Animator>();
        // A look of 10 turns the player to 20 degrees of yaw.
        Play("look 10 0");
        Assert.Equal(20f, player.transform.rotation.eulerAngles.y, 0.01f);
        Play("hold W 1");
        // Walking at 5 units per second for one second on a heading of 20 degrees gives x = 5 ×
        // sin 20° ≈ 1.71.
        Assert.Equal(5 * Mathf.Sin(20 * 3.14159f / 180), player.transform.position.x, 0.1f);
        Assert.False(steps.mute);
        Assert.Equal(1f, steps.pitch);
        Assert.Equal("Weapon_Walk", weapon.state);
        var walked = player.transform.position;
        // Running covers 10 units in the same second, twice the walk, with a step pitch of 1.6 and
        // a weapon animation speed of 2.
        Play("hold W+LeftShift 1");
        Assert.Equal(10f, Vector3.Distance(walked, player.transform.position), 0.2f);
        Assert.Equal(1.6f, steps.pitch);
        Assert.Equal(2f, weapon.speed);
        // Using the weapon mutes the steps and plays Weapon; 0.1 s after release the weapon is
        // back to Weapon_Idle.
        Play("hold Mouse0 0.1");
        Assert.True(steps.mute);
        Assert.Equal("Weapon", weapon.state);
        Play("wait 0.1");
        Assert.Equal("Weapon_Idle", weapon.state);
    }

    [Fact]
    public void TheMouseGoesWhereTheViewHitsAndHoversWhatItTouches()
    {
        PlayerTests.StartGame();
        var stick = Place(Spawner.stickPrefab, 0, 3);
        // Pitching down by 2 sends the view to the ground at z 2.5, where the Mouse object goes,
        // and the stick at z 3 is then hovered: pickable, with its canvas shown.
        Play("look 0 -2", "wait 0.1");
        Assert.Equal(2.5f, Named("Mouse").transform.position.z, 0.01f);
        Assert.True(stick.GetComponent<Stick>().canBePicked);
        Assert.True(stick.GetComponent<Stick>().Canvas.activeSelf);
        // Turning 20 aside takes the hover off and hides the canvas.
        Play("look 20 0", "wait 0.1");
        Assert.False(stick.GetComponent<Stick>().canBePicked);
        Assert.False(stick.GetComponent<Stick>().Canvas.activeSelf);
    }

    [Fact]
    public void MiningATreeCountsUpAndPaysTwelveWood()
    {
        PlayerTests.StartGame();
        var tree = Place(Spawner.tree, 0, 3);
        // One second of holding on the hovered tree shows 60 of 100; its sound plays only while
        // mining and is muted 0.1 s after release.
        Play("look 0 -2", "hold Mouse0 1");
        Assert.Equal("60 / 100", tree.GetComponent<Tree>().hpTxt.text);
        Assert.False(tree.GetComponent<AudioSource>().mute);
        Play("wait 0.1");
        Assert.True(tree.GetComponent<AudioSource>().mute);
        // A second hold fells the tree, which pays 12 under wood_resouces.
        Play("hold Mouse0 1");
        Assert.False(tree);
        Assert.Equal(12, PlayerPrefs.GetInt("wood_resouces"));
    }

    [Fact]
    public void MiningRockAndIronPaysTheirOwnCounts()
    {
        PlayerTests.StartGame();
        var rock = Place(Spawner.rock, 0, 3);
        // The rock falls within half a second and the iron within 0.6, each paying 5; the iron
        // reuses the view set for the rock.
        Play("look 0 -2", "hold Mouse0 0.5");
        Assert.False(rock);
        Assert.Equal(5, PlayerPrefs.GetInt("rock_resouces"));
        var iron = Place(Spawner.iron, 0, 3);
        Play("hold Mouse0 0.6");
        Assert.False(iron);
        Assert.Equal(5, PlayerPrefs.GetInt("rawIron_resouces"));
    }

    [Fact]
    public void MiningNeedsTheHoverAndGoesFasterWithABetterWeapon()
    {
        PlayerTests.StartGame();
        var tree = Place(Spawner.tree, 4, 3).GetComponent<Tree>();
        // At x 4 the tree is outside the hover, so holding leaves hp at 0.
        Play("look 0 -2", "hold Mouse0 0.5");
        Assert.Equal(0, tree.hp);
        // Once centred, and with weapon 2 saved, the same half-second hold brings hp to 90; the
        // wait first lets the hover catch up.
        tree.transform.position = new Vector3(0, 0, 3);
        PlayerPrefs.SetInt("weapon", 2);
        Play("wait 0.1", "hold Mouse0 0.5");
        Assert.Equal(90, tree.hp);
    }

    [Fact]
    public void PickupsPayAndGo()
    {
        var player = PlayerTests.StartGame();
        Play("look 0 -2");
        // Each pickup is placed in view, given 0.1 s to be hovered and taken with E: the stick
        // pays 5 wood, the MiniRock 5 rock, the jump plant 1 boost_jump, and the Rasberry raises
        // hp to 110.
        foreach (var prefab in new[] { Spawner.stickPrefab, Spawner.mrockPrefab, Spawner.jumpPlantPrefab, Spawner.rasberryPrefab })
        {
            var item = Place(prefab, 0, 3);
            Play("wait 0.1", "hold E 0.1");
            Assert.False(item);
        }
        Assert.Equal(5, PlayerPrefs.GetInt("wood_resouces"));
        Assert.Equal(5, PlayerPrefs.GetInt("rock_resouces"));
        Assert.Equal(1, PlayerPrefs.GetInt("boost_jump"));
        Assert.Equal(110, player.hp);
    }

    [Fact]
    public void PickupsNeedTheHoverAndTheRange()
    {
        PlayerTests.StartGame();
        // A stick 8 ahead is hovered but out of reach, one 3 aside is not hovered, and one 70 away
        // is removed without paying, so no wood comes in.
        var far = Place(Spawner.stickPrefab, 0, 8);
        var aside = Place(Spawner.stickPrefab, 3, 3);
        var lost = Place(Spawner.stickPrefab, 0, 70);
        Play("look 0 -2", "wait 0.1", "hold E 0.2");
        Assert.True(far.GetComponent<Stick>().canBePicked);
        Assert.True(far);
        Assert.True(aside);
        Assert.False(lost);
        Assert.Equal(0, PlayerPrefs.GetInt("wood_resouces"));
    }

    [Fact]
    public void BuildingPaysAndPlacesThePieceWhereTheMouseIs()
    {
        PlayerTests.StartGame();
        PlayerPrefs.SetInt("wood_resouces", 12);
        // Tab opens the build screen and frees the cursor; with 12 wood, Wall2 places nothing
        // while Floor costs 4.
        Play("press Tab");
        Assert.True(Named("BuildScreen").activeSelf);
        Assert.False(Screen.lockCursor);
        Play("click Wall2");
        Assert.Equal(0, Count("Wall2(Clone)"));
        // Until Mouse0 is pressed, the floor follows the Mouse object; once placed, it stays put,
        // keeps layer 0, has its collider and sound on and gets no Rigidbody.
        Play("click Floor", "look 0 -10", "wait 0.1");
        var floor = Named("Floor(Clone)");
        Assert.Equal(8, PlayerPrefs.GetInt("wood_resouces"));
        Assert.False(Named("BuildScreen").activeSelf);
        Assert.Equal(Named("Mouse").transform.position, floor.transform.position);
        Play("press Mouse0", "look 20 0", "wait 0.1");
        Assert.NotEqual(Named("Mouse").transform.position, floor.transform.position);
        Assert.Equal(0, floor.layer);
        Assert.True(floor.GetComponent<BoxCollider>().enabled);
        Assert.True(floor.GetComponent<AudioSource>().enabled);
        Assert.Null(floor.GetComponent<Rigidbody>());

        // A crafting station placed the same way does get a Rigidbody; Close hides the build
        // screen and locks the cursor again.
        Play("press Tab", "click Crafting", "press Mouse0");
        Assert.NotNull(Named("Crafting(Clone)").GetComponent<Rigidbody>());
        Play("press Tab", "click Close");
        Assert.False(Named("BuildScreen").activeSelf);
        Assert.True(Screen.lockCursor);
    }

    [Fact]
    public void TheCraftingStationMakesWeapons()
    {
        PlayerTests.StartGame();
        PlayerPrefs.SetInt("wood_resouces", 30);
        PlayerPrefs.SetInt("rock_resouces", 5);
        // E on the placed station opens its screen; Weapon4 gives nothing, Weapon2 is made, and
        // the station and weapon together leave 12 of the 30 wood.
        Play("look 0 -10", "press Tab", "click Crafting", "press Mouse0", "hold E 0.1");
        Assert.True(Named("CraftingScreen").activeSelf);
        Assert.False(Screen.lockCursor);
        Play("click Weapon4");
        Assert.Equal(0, PlayerPrefs.GetInt("weapon"));
        Play("click Weapon2");
        Assert.Equal(2, PlayerPrefs.GetInt("weapon"));
        Assert.Equal(12, PlayerPrefs.GetInt("wood_resouces"));
        // Only the model of the saved weapon stays active.
        Assert.Equal(new[] { "WeaponModel2" }, Engine.Objects.Where(o => o.name.StartsWith("WeaponModel") && o.activeSelf).Select(o => o.name));
        Play("click Close");
        Assert.False(Named("CraftingScreen").activeSelf);
        Assert.True(Screen.lockCursor);
    }

    [Fact]
    public void TheFurnaceSmeltsRawIron()
    {
        PlayerTests.StartGame();
        PlayerPrefs.SetInt("wood_resouces", 12);
        PlayerPrefs.SetInt("rock_resouces", 10);
        PlayerPrefs.SetInt("rawIron_resouces", 1);
        // The Smelt button is blue while smelting can be paid for and red once it cannot; of the
        // two clicks, only the first turns the one raw iron into iron.
        Play("look 0 -10", "press Tab", "click Furnace", "press Mouse0", "hold E 0.1");
        Assert.True(Named("FurnaceScreen").activeSelf);
        Assert.Equal(Color.blue, Named("Smelt").GetComponent<Image>().color);
        Play("click Smelt", "click Smelt");
        Assert.Equal(1, PlayerPrefs.GetInt("iron_resouces"));
        Assert.Equal(0, PlayerPrefs.GetInt("rawIron_resouces"));
        Assert.Equal(0, PlayerPrefs.GetInt("wood_resouces"));
        Assert.Equal(Color.red, Named("Smelt").GetComponent<Image>().color);
        Play("click Close");
        Assert.False(Named("FurnaceScreen").activeSelf);

        // A negative iron count is brought back to 0 within 0.1 s.
        PlayerPrefs.SetInt("iron_resouces", -3);
        Play("wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("iron_resouces"));
    }

    [Fact]
    public void AFoxChasesBitesAndFallsToTheWeapon()
    {
        var player = PlayerTests.StartGame();
        // The fox 12 ahead closes to between 4.5 and 5 units within 2 seconds and bites for 4 to
        // 10 hp, while a fox 70 away is removed.
        var fox = Place(Spawner.foxPrefab, 0, 12).GetComponent<Fox>();
        var lost = Place(Spawner.foxPrefab, 0, 70);
        Play("look 0 -2", "wait 2");
        Assert.False(lost);
        Assert.InRange(Vector3.Distance(fox.transform.position, player.transform.position), 4.5f, 5);
        Assert.InRange(player.hp, 90, 96);
        Assert.Equal("Fox_Attack_Paws", fox.model.GetComponent<Animator>().state);
        // After 1.2 s of hits the third heart is black and the second still white; four more
        // seconds kill the fox.
        Play("hold Mouse0 1.2");
        Assert.Equal(Color.black, fox.HpHearts[2].color);
        Assert.Equal(Color.white, fox.HpHearts[1].color);
        Play("hold Mouse0 4");
        Assert.False(fox);
    }

    [Fact]
    public void TheBossComesOnceTheWeaponIsAboveSixteen()
    {
        var player = PlayerTests.StartGame();
        // A weapon of 17 brings the boss within 7.1 seconds; hp then stands at 100, BossMusic
        // replaces GameMusic, BossText shows and BossSpawner is gone or inactive.
        player.hp = 150;
        PlayerPrefs.SetInt("weapon", 17);
        Play("wait 7.1");
        var boss = Named("Boss(Clone)").GetComponent<Boss>();
        Assert.Equal(100, player.hp);
        Assert.False(Named("GameMusic").activeSelf);
        Assert.True(Named("BossMusic").activeSelf);
        Assert.True(Named("BossText").activeSelf);
        Assert.Null(GameObject.Find("BossSpawner"));

        PlayerTests.ClearAround();
        // Moved 6 ahead, the boss costs 6 to 24 hp in 7 seconds while playing Move; 5.5 seconds of
        // hits leave it in Death with every heart black, and half a second more removes it.
        boss.transform.position = new Vector3(0, 0, 6);
        Play("look 0 -2", "wait 7");
        Assert.InRange(player.hp, 76, 94);
        Assert.Equal("Move", boss.model.GetComponent<Animator>().state);
        Play("hold Mouse0 5.5");
        Assert.Equal("Death", boss.model.GetComponent<Animator>().state);
        Assert.All(boss.HpHearts, heart => Assert.Equal(Color.black, heart.color));
        Play("hold Mouse0 0.5");
        Assert.False(boss);
    }

    [Fact]
    public void TheHudShowsHeartsCountsAndFps()
    {
        var player = PlayerTests.StartGame();
        // At 35 hp three of the first four hearts are lit; F3 shows the FPS text and a second F3
        // hides it.
        player.hp = 35;
        PlayerPrefs.SetInt("rock_resouces", 7);
        Play("press F3");
        var ui = Named("GameUI").GetComponent<GameUI>();
        Assert.Equal(new[] { Color.white, Color.white, Color.white, Color.black }, ui.HpHearts.Take(4).Select(heart => heart.color));
        Assert.Equal("7", ui.rockTxt.text);
        Assert.StartsWith("FPS: ", ui.fpsText.text);
        Assert.True(ui.fpsTextObject.activeSelf);
        Play("press F3");
        Assert.False(ui.fpsTextObject.activeSelf);
    }

    [Fact]
    public void PauseFreezesTimeUntilContinueAndAgainStartsOver()
    {
        var player = PlayerTests.StartGame().gameObject;
        // While paused, holding W for a second does not move the player and the cursor is free;
        // Escape again resumes, and the same hold covers more than 4 units.
        Play("press Escape", "hold W 1");
        Assert.True(Named("PauseMenu").activeSelf);
        Assert.False(Screen.lockCursor);
        Assert.Equal(0f, player.transform.position.z);
        Play("press Escape", "hold W 1");
        Assert.False(Named("PauseMenu").activeSelf);
        Assert.True(Screen.lockCursor);
        Assert.True(player.transform.position.z > 4);
        // Continue leaves the time scale at 1.
        Play("press Escape", "click Continue", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);

        // Again starts over, returning the saved weapon to 0 and the player to z 0; Menu then
        // reaches the main menu with the time scale at 1.
        PlayerPrefs.SetInt("weapon", 5);
        Play("press Escape", "click Again", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("weapon"));
        Assert.Equal(0f, GameObject.Find("Player").transform.position.z);
        Play("press Escape", "click Menu");
        Assert.NotNull(GameObject.Find("MainMenu"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CheatsNeedTheirKeysInTurn()
    {
        var player = PlayerTests.StartGame();
        var mouseBox = Named("Mouse").GetComponent<BoxCollider>();
        // M, V, O, E makes the Mouse box a trigger; V, E then clears it and shows the cheats
        // label, and pausing and resuming sets it again.
        Play("press M", "press V", "press O", "press E");
        Assert.True(mouseBox.isTrigger);
        Play("press V", "press E");
        Assert.False(mouseBox.isTrigger);
        Assert.True(Named("CheatsLabel").activeSelf);
        Play("press Escape", "press Escape");
        Assert.True(mouseBox.isTrigger);

        // G, O, D holds hp at 100: set to 20, it is back at 100 0.1 s later.
        Play("press G", "press O", "press D");
        player.hp = 20;
        Play("wait 0.1");
        Assert.Equal(100, player.hp);
        Assert.True(Named("CheatsLabel").activeSelf);
    }

    [Fact]
    public void TheTutorialFollowsTheSteps()
    {
        PlayerTests.StartGame();
        var text = Named("Tutorial").GetComponent<Tutorial>().tutorialText;
        // Each step's text follows about a second after its action: look, walk, 12 wood, Tab,
        // Crafting; placing the station then ends the tutorial and hides its screen.
        Assert.StartsWith("Use mouse to look around.", text.text);
        Play("look 1 0", "wait 1.1");
        Assert.StartsWith("WSAD to move.", text.text);
        Play("hold W 0.1", "wait 1.1");
        Assert.StartsWith("Cut down a tree", text.text);
        PlayerPrefs.SetInt("wood_resouces", 12);
        Play("wait 1.1");
        Assert.StartsWith("Open bulid menu", text.text);
        Play("press Tab", "wait 1.1");
        Assert.StartsWith("Choose crafting", text.text);
        Play("click Crafting", "wait 1.1");
        Assert.StartsWith("Bulid crafting", text.text);
        Play("press Mouse0", "wait 1.1");
        Assert.Equal("This is end of tutorial.", text.text);
        Assert.False(Named("TutorialScreen").activeSelf);
    }

    [Fact]
    public void TheSavedCheckpointPlacesThePlayer()
    {
        Host.Start();
        // A saved Checkpoint of 1 starts the player at the position of Checkpoint1.
        PlayerPrefs.SetInt("Checkpoint", 1);
        Play("click Play", "wait 0.1");
        Assert.Equal(Named("Checkpoint1").transform.position, GameObject.Find("Player").transform.position);
    }

    [Fact]
    public void TheTitleSwaysAndTheHandFollowsThePlayer()
    {
        Host.Start();
        var title = Named("Title");
        // The title swings to 12 to 13 degrees of yaw after one second, then to 345 to 348, which
        // is 12 to 15 degrees the other way, after 4.5.
        Play("wait 1");
        Assert.InRange(title.transform.rotation.eulerAngles.y, 12, 13);
        Play("wait 3.5");
        Assert.InRange(title.transform.rotation.eulerAngles.y, 345, 348);

        var player = PlayerTests.StartGame();
        Play("hold D 0.5");
        // The hand stands exactly on the player after strafing, and the cursor stays locked in
        // play.
        Assert.Equal(player.transform.position, Named("Hand").transform.position);
        Assert.True(Screen.lockCursor);
    }
}
