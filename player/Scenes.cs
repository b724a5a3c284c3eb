// The host's part, not the game's: the scenes that the editor would hold, built in code in build
// order, with the assets (materials, clips, prefabs) that all scenes share.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Both the starting material and the default skin use this one texture, so both print as
    /// defaultTexture.
    /// </summary>
    static readonly Texture defaultTexture = new Texture { name = "defaultTexture" };
    static readonly Material playerMaterial = Skin("player", defaultTexture);
    static readonly Material playerDefault = Skin("playerDefault", defaultTexture);
    static readonly Material playerRed = Skin("playerRed", new Texture { name = "redTexture" });
    static readonly Material playerBlue = Skin("playerBlue", new Texture { name = "blueTexture" });
    static readonly Material playerGreen = Skin("playerGreen", new Texture { name = "greenTexture" });
    static readonly Material playerGold = Skin("playerGold", new Texture { name = "goldTexture" });
    /// <summary>
    /// Index 0 is summer, set at the start of every scene. The order summer, spring, winter matches
    /// the tile sets that Seasons builds.
    /// </summary>
    static readonly Material[] skyboxes =
    {
        new Material { name = "SummerSkybox" }, new Material { name = "SpringSkybox" }, new Material { name = "WinterSkybox" }
    };
    /// <summary>
    /// Static initializers run in textual order, so these two coins must stay above soloTiles and
    /// duelTiles, whose Tiles calls read them. Moved below, every spawner would get two nulls.
    /// </summary>
    static readonly GameObject fastCoin = Engine.Prefab(SpecialCoin("FastCoin", "GreenCoin"));
    static readonly GameObject slowCoin = Engine.Prefab(SpecialCoin("SlowCoin", "RedCoin"));
    // Summer, spring and winter tile sets: one lane for the run, two for the duel.
    static readonly GameObject[][] soloTiles = Seasons(0);
    /// <summary>
    /// Lanes at x = -2 and 2 match the runners that TwoPlayer places; the single lane at 0 matches
    /// the runner in Game.
    /// </summary>
    static readonly GameObject[][] duelTiles = Seasons(-2, 2);

    // Registers the scenes in build order and loads the main menu.
    public static void Start()
    {
        // List position is the build index (MainMenu 0, Game 1, GameOver 2, Shop 3, TwoPlayer 4),
        // and the ChangeScene calls below use these numbers. Inserting or reordering a scene
        // shifts them.
        Engine.scenes = new()
        {
            ("MainMenu", Scene(MainMenu)), ("Game", Scene(Game)), ("GameOver", Scene(GameOver)),
            ("Shop", Scene(Shop)), ("TwoPlayer", Scene(TwoPlayer)),
        };
        // LoadScene only marks index 0 as pending. This frame builds the menu, so its buttons
        // exist before the first command is read.
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    // Each scene starts with the summer skybox.
    static Action Scene(Action build) => () =>
    {
        // RenderSettings.skybox is static and keeps its value across loads, so without this reset
        // a scene would open with whatever skybox the last one set.
        RenderSettings.skybox = skyboxes[0];
        build();
    };

    static void MainMenu()
    {
        // The buttons are separate top-level objects; their actions close over this handler on the
        // Canvas.
        ButtonHandler handler = Make("Canvas").AddComponent<ButtonHandler>();
        MenuData data = Label("MenuText").gameObject.AddComponent<MenuData>();
        MakeButton("Play", () => handler.ChangeScene(1));
        MakeButton("TwoPlayer", () => handler.ChangeScene(4));
        // MenuData is handed the Store button itself, not just a name.
        data.store = MakeButton("Store", () => handler.ChangeScene(3));
        MakeButton("Exit", handler.ExitGame);
    }

    static void Game()
    {
        // Tag and name are both "Player"; x 0 puts the runner in the single solo lane.
        GameObject player = Runner("Player", "Player", 0);
        player.AddComponent<PlayerController>().jump = Clip("jump");
        SetHurtSounds(player.AddComponent<InteractionController>());
        Skins(player);

        GameObject manager = Make("GameManager");
        // The manager's AudioSource starts playing as the scene is built, before any script runs.
        manager.AddComponent<AudioSource>().Play();
        GameManager gameManager = manager.AddComponent<GameManager>();
        // The field is looked up by name at scene build. If GameManager has no field called
        // "player", GetField gives null and the build throws a NullReferenceException.
        Engine.Set(gameManager, "player", player);

        TileManager tiles = Make("TileManager").AddComponent<TileManager>();
        // tilePrefabs starts as the very same array as summerPrefabs, not a copy.
        tiles.tilePrefabs = tiles.summerPrefabs = soloTiles[0];
        tiles.springPrefabs = soloTiles[1];
        tiles.winterPrefabs = soloTiles[2];
        tiles.skyboxes = skyboxes;
        tiles.playerTransform = player.transform;

        UI ui = Make("UI").AddComponent<UI>();
        ui.gameManager = gameManager;
        // The score text sits on the UI object itself.
        ui.text = ui.gameObject.AddComponent<Text>();
        AddPauseMenu();
    }

    static void GameOver()
    {
        ButtonHandler handler = Make("Canvas").AddComponent<ButtonHandler>();
        Label("ScoreText").gameObject.AddComponent<ScoreGameOver>();
        MakeButton("Retry", () => handler.ChangeScene(1));
        MakeButton("Menu", () => handler.ChangeScene(0));
    }

    static void Shop()
    {
        ShopManager shop = Make("ShopManager").AddComponent<ShopManager>();
        shop.coinsCollected = Label("CoinsText");
        // Each price label carries its price as its text.
        shop.redPrice = Label("RedPrice", "150000");
        shop.bluePrice = Label("BluePrice", "150000");
        shop.greenPrice = Label("GreenPrice", "150000");
        shop.goldPrice = Label("GoldPrice", "999999");
        shop.buySound = Clip("buy");
        shop.ownedSound = Clip("owned");
        shop.cantBuySound = Clip("cantBuy");
        // Skins then gives this model a Renderer and a SkinChange, the same setup the runner gets
        // in Game.
        shop.shopModel = Make("ShopModel");
        shop.shopModel.AddComponent<RotateInShop>();
        SkinChange skin = Skins(shop.shopModel);
        // Each hover action is bound to this scene's SkinChange instance.
        SkinButton("BuyRed", shop.BuyRedSkin, skin.hoveringRed, skin);
        SkinButton("BuyBlue", shop.BuyBlueSkin, skin.hoveringBlue, skin);
        SkinButton("BuyGreen", shop.BuyGreenSkin, skin.hoveringGreen, skin);
        SkinButton("BuyGold", shop.BuyGoldSkin, skin.hoveringGold, skin);
        SkinButton("Default", shop.Reset, skin.hoveringDefault, skin);
        MakeButton("Back", shop.ExitToMenu);
    }

    /// <summary>
    /// Click runs the shop action, pointer enter runs the given SkinChange method, and pointer exit
    /// always runs skin.exitHover.
    /// </summary>
    static void SkinButton(string name, Action onClick, Action hover, SkinChange skin)
    {
        Button button = MakeButton(name, onClick);
        button.onPointerEnter = hover;
        button.onPointerExit = skin.exitHover;
    }

    static void TwoPlayer()
    {
        // x -2 and 2 put the two runners in the two duel lanes.
        GameObject player = Runner("Player", "Player", -2);
        player.AddComponent<PlayerController>().jump = Clip("jump");
        SetHurtSounds(player.AddComponent<InteractionController2P>());
        GameObject player2 = Runner("Player2", "Player2", 2);
        player2.AddComponent<PlayerControllerP2>().jump = Clip("jump");
        SetHurtSounds(player2.AddComponent<InteractionController2P>());

        GameObject manager = Make("GameManager");
        manager.AddComponent<AudioSource>().Play();
        GameManager2P gameManager = manager.AddComponent<GameManager2P>();
        Engine.Set(gameManager, "player", player);
        Engine.Set(gameManager, "player2", player2);
        // Each menu button is a child of its win label, so it is only findable, and clickable,
        // while that label's object is active.
        gameManager.p1Win = Label("P1Win", "Player 1 wins!").gameObject;
        MakeButton("P1Menu", gameManager.QuitToMenu, gameManager.p1Win);
        gameManager.p2Win = Label("P2Win", "Player 2 wins!").gameObject;
        MakeButton("P2Menu", gameManager.QuitToMenu, gameManager.p2Win);

        TileSpawnerP2 tiles = Make("TileSpawner").AddComponent<TileSpawnerP2>();
        tiles.tilePrefabs = tiles.summerPrefabs = duelTiles[0];
        tiles.springPrefabs = duelTiles[1];
        tiles.winterPrefabs = duelTiles[2];
        tiles.skyboxes = skyboxes;
        // Only the first player's transform is handed to the tile spawner.
        tiles.playerTransform = player.transform;

        UI2 ui = Make("UI").AddComponent<UI2>();
        ui.gameManager = gameManager;
        ui.text = ui.gameObject.AddComponent<Text>();
        UI2P2 uiP2 = Make("UIP2").AddComponent<UI2P2>();
        uiP2.gameManager = gameManager;
        uiP2.text = uiP2.gameObject.AddComponent<Text>();
        AddPauseMenu();
    }

    /// <summary>
    /// The three buttons are children of PausePanel, so hiding the panel also hides them from
    /// GameObject.Find and the click command.
    /// </summary>
    static void AddPauseMenu()
    {
        PauseMenu pause = Make("PauseMenu").AddComponent<PauseMenu>();
        pause.pauseMenu = Make("PausePanel");
        MakeButton("Resume", pause.Resume, pause.pauseMenu);
        MakeButton("Restart", pause.Restart, pause.pauseMenu);
        MakeButton("Quit", pause.Quit, pause.pauseMenu);
    }

    /// <summary>
    /// The parent is set before the position, so x, y, z are world coordinates. Under a tile at the
    /// origin, as Tiles builds them, local offsets equal them.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    static Text Label(string name, string text = "", GameObject parent = null)
    {
        Text label = Make(name, parent: parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button MakeButton(string name, Action onClick, GameObject parent = null)
    {
        Button button = Make(name, parent: parent).AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    /// <summary>
    /// The default tag matches GameObject's own default. The collider is the default 1 x 1 x 1 box.
    /// </summary>
    static GameObject Trigger(GameObject gameObject, string tag = "Untagged")
    {
        gameObject.tag = tag;
        gameObject.AddComponent<Collider>().isTrigger = true;
        return gameObject;
    }

    /// <summary>
    /// Each call makes a new clip; clips are only ever told apart by name.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static Material Skin(string name, Texture texture)
    {
        var material = new Material { name = name };
        material.SetTexture("_MainTex", texture);
        return material;
    }

    /// <summary>
    /// A 1 x 2 x 1 box: at the same x and z as a unit coin with y 0, |0 - 0| * 2 &lt; 2 + 1, so
    /// they overlap.
    /// </summary>
    static GameObject Runner(string name, string tag, float x)
    {
        GameObject runner = Make(name, x);
        runner.tag = tag;
        runner.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
        runner.AddComponent<Animator>();
        runner.AddComponent<AudioSource>();
        return runner;
    }

    /// <summary>
    /// Both fields are set by name, whichever interaction script is passed. A missing field throws
    /// when the scene is built.
    /// </summary>
    static void SetHurtSounds(MonoBehaviour interaction)
    {
        Engine.Set(interaction, "grunt", Clip("grunt"));
        Engine.Set(interaction, "siren", Clip("siren"));
    }

    // The player material, worn by a Renderer, and a SkinChange that dresses it.
    static SkinChange Skins(GameObject model)
    {
        // Every model shares the one playerMaterial object, not a copy. A change made through it
        // is seen by every model, and, being static, it lasts across scene loads.
        model.AddComponent<Renderer>().material = playerMaterial;
        SkinChange skin = model.AddComponent<SkinChange>();
        skin.playerMaterial = playerMaterial;
        skin.playerDefault = playerDefault;
        skin.playerRed = playerRed;
        skin.playerBlue = playerBlue;
        skin.playerGreen = playerGreen;
        skin.playerGold = playerGold;
        return skin;
    }

    static GameObject SpecialCoin(string name, string tag)
    {
        GameObject coin = Trigger(Make(name), tag);
        // Only the "GreenCoin" tag gets FastCoin; any other tag gets SlowCoin.
        if (tag == "GreenCoin")
        {
            coin.AddComponent<FastCoin>().fastSound = Clip("fast");
        }
        else
        {
            coin.AddComponent<SlowCoin>().slowCoinClip = Clip("slow");
        }
        return coin;
    }

    /// <summary>
    /// All three seasons share one lanes array, in the order summer, spring, winter.
    /// </summary>
    static GameObject[][] Seasons(params float[] lanes) =>
        new[] { Tiles("Summer", lanes), Tiles("Spring", lanes), Tiles("Winter", lanes) };

    // Two tiles a season, 100 long with their origin in their middle. Each lane has a Coin and, but
    // on tile 0, an Obstacle; the run's one lane also has a Coin2P. The special coin spawner stands
    // in the middle of the track.
    static GameObject[] Tiles(string season, float[] lanes)
    {
        // Tiles are named by season and index, for example "WinterTile1".
        var tiles = new GameObject[2];
        for (int i = 0; i < tiles.Length; i++)
        {
            GameObject tile = Make(season + "Tile" + i);
            foreach (float x in lanes)
            {
                // Each coin gets its own clip, 10 along z from the tile's origin in its lane.
                Trigger(Make("Coin", x, 0, 10, tile)).AddComponent<Coin>().coinCollect = Clip("coin");
                if (lanes.Length == 1)
                {
                    Trigger(Make("Coin2P", x, 0, 20, tile)).AddComponent<Coin2P>().coinCollect = Clip("coin");
                }
                if (i > 0)
                {
                    Trigger(Make("Obstacle", x, 0, 30, tile), "Obstacle");
                }
            }
            // x 0 is the middle lane in the run and midway between the duel lanes.
            GameObject spawner = Make("SpecialCoinSpawner", 0, 0, 40, tile);
            // Every spawner in every season and scene holds the same two coin prefabs.
            spawner.AddComponent<UniqueCoin>().coinsToSpawn = new[] { fastCoin, slowCoin };
            spawner.AddComponent<drawGizmo>();
            // Prefab takes the tile and all its children out of Engine.objects, so they get no
            // Start, Update or triggers until Instantiate copies them into a scene.
            tiles[i] = Engine.Prefab(tile);
        }
        return tiles;
    }
}
