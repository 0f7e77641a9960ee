// Stands in for Unity's scene files "menu" and "SampleScene", which this repo doesn't hold: it
// builds each object with the game's components and assigns what the inspector would. Objects
// with no art here are blank placeholders; prefabs wait under an inactive holder.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The parent test uses Unity's bool conversion, so a null parent leaves the object at the
    /// root; activeness is set after parenting.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.parent = parent ? parent.transform : null;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Each call makes a fresh object holding just T, so a caller needing a second component adds
    /// it to the returned component's gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    // A screen is a UI panel; "show" lists the active ones.
    static GameObject Panel(string name, bool active = false)
    {
        // Screens default to hidden, so a game script has to activate one before Host can click
        // its buttons.
        var panel = Make(name, null, active);
        panel.tag = "Screen";
        return panel;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button AddButton(string name, GameObject parent, UnityAction onClick)
    {
        var button = Add<Button>(name, parent);
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Returns the same object so placement can wrap Make, as in At(Make("Player"), 0, 1, 0).
    /// </summary>
    static GameObject At(GameObject o, float x, float y, float z)
    {
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    // A box standing on its object's position.
    static BoxCollider Box(GameObject o, float width, float height, float depth)
    {
        var box = o.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, depth);
        // Raising the center by half the height puts the bottom on the position: the Ground at y
        // -1 with height 1 spans y -1 to 0, and a Tree placed at y 0 spans 0 to 6.
        box.center = new Vector3(0, height / 2, 0);
        return box;
    }

    static T Prefab<T>(GameObject holder, string name, float height) where T : Component
    {
        // Templates go under the inactive Prefabs holder, so their scripts don't run and their
        // boxes take no part in triggers or raycasts.
        var o = Make(name, holder);
        Box(o, 1, height, 1);
        return o.AddComponent<T>();
    }

    // The label canvas shown while the object is hovered.
    static GameObject Canvas(GameObject o, string text)
    {
        // The canvas is a child named "Canvas" with one Text child "Label", so Host's Texts prints
        // it together with the object.
        var canvas = Make("Canvas", o);
        Label("Label", canvas, text);
        return canvas;
    }

    static Image[] Hearts(GameObject parent, int count)
    {
        // Hearts are numbered from 1: a count of 3 makes Heart1 to Heart3.
        var hearts = new Image[count];
        for (int i = 0; i < count; i++)
        {
            hearts[i] = Add<Image>("Heart" + (i + 1), parent);
        }
        return hearts;
    }

    public static void BuildMenu()
    {
        var music = Add<AudioSource>("MenuMusic");
        // MainMenu is the only screen shown at start; LoadingScreen and SettingsPanel start
        // hidden.
        var main = Panel("MainMenu", true);
        var menu = main.AddComponent<Menu>();
        menu.menuMusic = music.gameObject;
        menu.loadingScreen = Panel("LoadingScreen");
        Label("LoadingText", menu.loadingScreen, "Loading...");
        menu.settings = Panel("SettingsPanel");
        menu.settingsSoundsMusicImage = Add<Image>("MusicIndicator", menu.settings);
        menu.settingsSoundsSfxImage = Add<Image>("SfxIndicator", menu.settings);
        AddButton("Play", main, menu.PlayButton);
        AddButton("Quit", main, menu.QuitButton);
        AddButton("Settings", main, menu.SettingsButton);
        // Music and Sfx sit under SettingsPanel, so they can only be clicked once that panel is
        // shown.
        AddButton("Music", menu.settings, menu.settingsSoundsMusicOnClick);
        AddButton("Sfx", menu.settings, menu.settingsSoundsSfxOnClick);
        // The menu's Settings gets only Music, set to the menu music; its Sfx is left unset here.
        Add<Settings>("SoundSettings").Music = music;
        Label("Title", main, "Survival").gameObject.AddComponent<RotationOffset>();
    }

    public static void BuildGame()
    {
        // The ground is 4000 by 4000, centred on the origin, with its top face at y 0.
        Box(At(Make("Ground"), 0, -1, 0), 4000, 1, 4000);

        var player = At(Make("Player"), 0, 1, 0);
        // Tagged MainCamera, the tag Unity's Camera.main looks for, because the camera sits on the
        // Player.
        player.tag = "MainCamera";
        var playerScript = player.AddComponent<Player>();
        player.AddComponent<CharacterController>();
        player.AddComponent<Camera>();
        player.AddComponent<PlayerAudio>().walkingOnGrass = player.AddComponent<AudioSource>();

        var setup = Add<GameStartSetup>("GameStartSetup");
        setup.player = player;
        // Two checkpoints: one at (0, 1, 0), the player's start, and one at (100, 1, 100).
        setup.checkpoints = new[] { At(Make("Checkpoint0"), 0, 1, 0), At(Make("Checkpoint1"), 100, 1, 100) };

        var hand = Add<Teleport>("Hand");
        hand.toTp = player;
        var weapons = new GameObject[5];
        for (int i = 0; i < weapons.Length; i++)
        {
            // Only WeaponModel0 starts active; models 1 to 4 are the ones the weapon buttons below
            // point at.
            weapons[i] = Make("WeaponModel" + i, hand.gameObject, i == 0);
            var weapon = weapons[i].AddComponent<Weapon>();
            weapon.animator = weapons[i].AddComponent<Animator>();
        }

        var mouse = Make("Mouse");
        mouse.tag = "Mouse";
        // Layer 2 keeps this trigger box out of Engine's raycasts.
        mouse.layer = 2;
        var mouseBox = mouse.AddComponent<BoxCollider>();
        mouseBox.isTrigger = true;
        mouse.AddComponent<Bulid>();

        // Prefabs. Hp of trees, rocks and iron counts up to maxHp.
        var prefabs = Make("Prefabs", null, false);
        var spawner = Add<Spawner>("Spawner");
        spawner.player = player;
        spawner.normalY = -10;
        spawner.normalGenarateY = -10;
        var tree = Prefab<Tree>(prefabs, "Tree", 6);
        var tree2 = Prefab<Tree>(prefabs, "Tree2", 8);
        var rock = Prefab<Rock>(prefabs, "Rock", 1);
        var iron = Prefab<Iron>(prefabs, "Iron", 1);
        tree.maxHp = tree2.maxHp = 100;
        rock.maxHp = 20;
        iron.maxHp = 30;
        tree.cnv = Canvas(tree.gameObject, "Tree");
        tree2.cnv = Canvas(tree2.gameObject, "Tree");
        rock.cnv = Canvas(rock.gameObject, "Rock");
        iron.cnv = Canvas(iron.gameObject, "Iron");
        // Each resource's hp label is a Text named "Hp" inside its hover canvas, next to the
        // "Label" text.
        tree.hpTxt = Add<Text>("Hp", tree.cnv);
        tree2.hpTxt = Add<Text>("Hp", tree2.cnv);
        rock.hpTxt = Add<Text>("Hp", rock.cnv);
        iron.hpTxt = Add<Text>("Hp", iron.cnv);
        tree.audio = tree.gameObject.AddComponent<AudioSource>();
        tree2.audio = tree2.gameObject.AddComponent<AudioSource>();
        rock.audio = rock.gameObject.AddComponent<AudioSource>();
        iron.audio = iron.gameObject.AddComponent<AudioSource>();
        spawner.tree = tree.gameObject;
        spawner.tree2 = tree2.gameObject;
        spawner.rock = rock.gameObject;
        spawner.iron = iron.gameObject;

        var stick = Prefab<Stick>(prefabs, "Stick", 1);
        var miniRock = Prefab<MiniRock>(prefabs, "MiniRock", 1);
        var rasberry = Prefab<Rasberry>(prefabs, "Rasberry", 1);
        var jumpPlant = Prefab<Boost>(prefabs, "JumpPlant", 1);
        stick.Canvas = Canvas(stick.gameObject, "Stick [E]");
        miniRock.Canvas = Canvas(miniRock.gameObject, "Rock [E]");
        rasberry.Canvas = Canvas(rasberry.gameObject, "Raspberry [E]");
        jumpPlant.Canvas = Canvas(jumpPlant.gameObject, "Jump plant [E]");
        spawner.stickPrefab = stick.gameObject;
        spawner.mrockPrefab = miniRock.gameObject;
        spawner.rasberryPrefab = rasberry.gameObject;
        spawner.jumpPlantPrefab = jumpPlant.gameObject;

        // The fox carries three hearts and the boss ten. Their Animators sit on child models, not
        // on the template itself.
        var fox = Prefab<Fox>(prefabs, "Fox", 1);
        fox.model = Add<Animator>("FoxModel", fox.gameObject).gameObject;
        fox.canvas = Canvas(fox.gameObject, "Fox");
        fox.HpHearts = Hearts(fox.canvas, 3);
        spawner.foxPrefab = fox.gameObject;
        // The boss template, 4 tall, goes to BossSpawner rather than Spawner.
        var boss = Prefab<Boss>(prefabs, "Boss", 4);
        boss.model = Add<Animator>("BossModel", boss.gameObject).gameObject;
        boss.canvas = Canvas(boss.gameObject, "Boss");
        boss.HpHearts = Hearts(boss.canvas, 10);

        // No scripts for these: blank placeholders.
        spawner.beePrefab = Make("Bee", prefabs);
        spawner.mushroomPrefab = Make("Mushroom", prefabs);
        spawner.mushroomMonsterPrefab = Make("MushroomMonster", prefabs);
        spawner.houseStructurePrefab = Make("House", prefabs);

        var gameMusic = Add<AudioSource>("GameMusic");
        // Boss music starts inactive; the boss spawner is handed both music objects.
        var bossMusic = Make("BossMusic", null, false);
        bossMusic.AddComponent<AudioSource>();
        var bossSpawner = Add<BossSpawner>("BossSpawner");
        bossSpawner.boss = boss.gameObject;
        bossSpawner.player = player;
        bossSpawner.gameMusic = gameMusic.gameObject;
        bossSpawner.bossMusic = bossMusic;
        // The warning panel starts hidden.
        bossSpawner.bossText = Panel("BossText");
        Label("Text", bossSpawner.bossText, "The boss is coming!");

        var ui = Add<GameUI>("GameUI");
        ui.spawner = spawner;
        // The HUD is shown from the start, with ten hearts and four counters that each read "0".
        var hud = Panel("HUD", true);
        ui.HpHearts = Hearts(hud, 10);
        ui.woodTxt = Label("Wood", hud, "0");
        ui.rockTxt = Label("Rock", hud, "0");
        ui.ironTxt = Label("Iron", hud, "0");
        ui.rawIronTxt = Label("RawIron", hud, "0");
        // The FPS counter starts hidden.
        ui.fpsTextObject = Make("FPS", hud, false);
        ui.fpsText = ui.fpsTextObject.AddComponent<Text>();

        // In this scene "LoadingScreen" is the world generation screen and starts shown, unlike
        // the hidden one of the same name in the menu.
        ui.loadingGameobject = Panel("LoadingScreen", true);
        ui.generatingScreen = ui.loadingGameobject.AddComponent<Image>();
        ui.generatingText = Label("Generating", ui.loadingGameobject, "Generating world");
        ui.generatingStatus = Label("Status", ui.loadingGameobject, "");
        ui.generatingStatus2 = Label("Percent", ui.loadingGameobject, "");
        ui.sliderGameobject = Make("Slider", ui.loadingGameobject);
        ui.slider = ui.sliderGameobject.AddComponent<Slider>();

        // The pause menu starts hidden. Its three buttons call GameUI directly, whose own object
        // is active.
        ui.menu = Panel("PauseMenu");
        AddButton("Continue", ui.menu, ui.GoContinue);
        AddButton("Menu", ui.menu, ui.GoMenu);
        AddButton("Again", ui.menu, ui.GoAgain);

        // GameUI's Start wires the build screen's close button.
        ui.buldingScreen = Panel("BuildScreen");
        ui.buldingClose = Add<Button>("Close", ui.buldingScreen);
        ui.CraftingScreen = Panel("CraftingScreen");
        ui.FurnaceScreen = Panel("FurnaceScreen");

        // Unity runs nothing on an inactive object, so the screens' buttons call components on
        // this always-active one.
        var systems = Make("Systems");
        // Tuples are (name, wood, rock): Furnace costs 10 wood and 10 rock, Wall2 costs 4 rock and
        // no wood, and the others cost only wood.
        foreach (var (name, wood, rockCost) in new[] { ("Crafting", 8, 0), ("Furnace", 10, 10), ("Floor", 4, 0), ("Wall", 4, 0), ("Wall2", 0, 4) })
        {
            // Pieces follow the cursor on layer 2, their collider and sound off until placed.
            var piece = Make(name, prefabs);
            piece.layer = 2;
            // The 2 by 2 by 2 box starts disabled, so even an active copy neither blocks rays nor
            // sets off triggers until it is enabled.
            Box(piece, 2, 2, 2).enabled = false;
            piece.AddComponent<AudioSource>().enabled = false;
            // Only Crafting and Furnace get scripts and an [E] canvas; floors and walls are bare
            // boxes.
            if (name == "Crafting")
            {
                piece.AddComponent<Crafting>().Canvas = Canvas(piece, "Crafting [E]");
            }
            else if (name == "Furnace")
            {
                piece.AddComponent<Furnace>().Canvas = Canvas(piece, "Furnace [E]");
            }

            // There is one CraftingButton per piece, all on Systems, and each button calls its own
            // component, so the five costs don't mix.
            var build = systems.AddComponent<CraftingButton>();
            build.woodNeeded = wood;
            build.rockNeeded = rockCost;
            build.Bulid = ui.buldingScreen;
            build.toBulid = piece;
            build.mouse = mouse;
            build.CraftingScreen = ui.CraftingScreen;
            build.FurnaceScreen = ui.FurnaceScreen;
            var button = AddButton(name, ui.buldingScreen, build.BulidCrafting);
            if (name == "Crafting")
            {
                // GameUI keeps a reference to the Crafting button only.
                ui.crafting = button;
            }
        }

        // Weapon buttons: rising costs and levels; the last lets the boss come.
        var levels = new[] { (1, 8, 0, 0), (2, 10, 5, 0), (5, 15, 10, 5), (17, 30, 20, 20) };
        // Tuples are (weapon, wood, rock, iron): Weapon4 sets weapon 17 and costs 30 wood, 20 rock
        // and 20 iron.
        for (int i = 0; i < levels.Length; i++)
        {
            var craft = systems.AddComponent<CraftingSystem>();
            (craft.weapon, craft.woodNeeded, craft.rockNeeded, craft.ironNeeded) = levels[i];
            craft.Bulid = ui.buldingScreen;
            craft.weapons = weapons;
            // Button i+1 points at model i+1, so WeaponModel0, the starting model, is never a
            // craft result; five models cover the four levels.
            craft.PlayerWeapon = weapons[i + 1];
            AddButton("Weapon" + (i + 1), ui.CraftingScreen, craft.CraftWeapon);
        }
        AddButton("Close", ui.CraftingScreen, ui.CloseCrafting);

        var smelt = Add<FurnaceSystem>("Smelt", ui.FurnaceScreen);
        smelt.oreNeeded = "rawIron_resouces";
        smelt.orecrafted = "iron_resouces";
        smelt.buttonDecorate = smelt.gameObject.AddComponent<Image>();
        // The Button sits on Smelt itself, so "click Smelt" fires CraftRes.
        smelt.gameObject.AddComponent<Button>().onClick.AddListener(smelt.CraftRes);
        // Three buttons share the name Close, on the build, crafting and furnace screens;
        // Host.Click takes the first active one it finds.
        AddButton("Close", ui.FurnaceScreen, ui.CloseFurnace);

        var cheats = Add<Cheats>("Cheats");
        cheats.player = playerScript;
        cheats.mouse = mouseBox;
        // The "Cheats on" panel starts hidden.
        cheats.cheats = Panel("CheatsLabel");
        Label("Text", cheats.cheats, "Cheats on");

        var tutorial = Add<Tutorial>("Tutorial");
        // The tutorial starts at level 1 with an empty text.
        tutorial.tutorialLevel = 1;
        tutorial.tutorialScreen = Panel("TutorialScreen");
        tutorial.tutorialAnimator = tutorial.tutorialScreen.AddComponent<Animator>();
        tutorial.tutorialText = Label("Text", tutorial.tutorialScreen, "");

        var settings = Add<Settings>("SoundSettings");
        // In the game, Settings gets both sources: GameMusic as music and a new Effects source for
        // sound effects.
        settings.Music = gameMusic;
        settings.Sfx = Add<AudioSource>("Effects");
        // These four have no fields set here, so they run with their defaults.
        Add<mouse>("CursorLock");
        Add<FixError>("FixError");
        Add<TreeSpawner>("TreeSpawner");
        Add<quests>("Quests");
    }
}
