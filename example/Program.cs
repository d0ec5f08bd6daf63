// The start: it does Unity's part for the scripts and no more. It builds the scenes as the editor
// holds them (build order: 0 the menu, 1 the game), reads one line a step from standard input,
// steps frames and prints a line of what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.VFX;

// Runs the game's scripts as a text-driven program. Game.Start registers the two scene builders,
// queues scene 0 and steps one frame so the menu is built and started, and then the first status
// line is printed. Each input line goes to Game.Run, which clicks a button or holds input for some
// frames, steps them and returns Status. The loop ends when input runs out or Engine.Quit is set,
// which Application.Quit does. BuildMenu and BuildGame fill Game's static fields as they build,
// and Status reads them back, so Status works only once a scene has loaded.
Game.Start(0);
Console.WriteLine(Game.Status());
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    Console.WriteLine(Game.Run(line));
}

public static class Game
{
    // The ScoreData asset that the game scene refers to; an asset outlives scene loads.
    public static ScoreData Score;

    // What the current scene holds, for the status line and the tests.
    public static MenuEvents Menu;
    public static Animate Flyer;
    public static AutoRotate Planet;
    public static GameObject Ship;
    public static ShipStats Stats;
    public static BulletPooling Pool;
    public static MeteorSystem Meteors;
    public static Image Health;
    public static Text ScoreText;
    public static Text ResourcesText;
    public static Text PriceText;
    // The cannon, dodge and engine price labels.
    public static Text[] UpgradePriceTexts;
    public static GameObject GameOverPanel;

    public static void Start(int scene)
    {
        // Must come before the Scenes.Add calls, because Restart clears Engine.Scenes along with
        // the objects, time and input.
        Engine.Restart(typeof(AudioMgr).Assembly);
        // One instance per Start: BuildGame hands this same object to the loader and the shop on
        // every load of the game scene, so its values carry across reloads.
        Score = ScriptableObject.CreateInstance<ScoreData>();
        // A scene's build index is its place in this list: MainMenu is 0 and Game is 1.
        Engine.Scenes.Add(("MainMenu", BuildMenu));
        Engine.Scenes.Add(("Game", BuildGame));
        // LoadScene only records the index; the Step below does the load, wakes the new behaviours
        // and runs their Start before the first status line is printed.
        SceneManager.LoadScene(scene);
        Engine.Step();
    }

    // A line: `click NAME`, or an optional frame count (default 1) then what is held down during
    // those frames: buttons and keys by name, axes as Horizontal=-1..1 and Vertical=-1..1.
    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        // "click PlayBut" invokes that button and then clears the words, so the line still steps
        // exactly one frame with nothing held, which lets a scene load queued by the click happen.
        if (words.Count == 2 && words[0] == "click")
        {
            if (!Engine.Click(words[1]))
            {
                Console.WriteLine("no button " + words[1] + " shows");
            }
            words.Clear();
        }
        var frames = 1;
        // TryParse leaves frames at 0 when it fails, hence the reset to 1. A parsed "0" or a
        // negative count steps no frame and only sets what is held.
        if (words.Count > 0 && int.TryParse(words[0], out frames))
        {
            words.RemoveAt(0);
        }
        else
        {
            frames = 1;
        }
        // For "3 Fire Horizontal=1", frames is 3, axes is {Horizontal: 1} and Fire is held. A
        // value that float.Parse cannot read, or a repeated axis name, throws here, and nothing on
        // the way up catches it.
        var axes = words.Where(w => w.Contains('=')).ToDictionary(w => w.Split('=')[0], w => float.Parse(w.Split('=')[1], CultureInfo.InvariantCulture));
        // Hold replaces the whole held set, so a button is down only for lines that name it. Since
        // each Step copies held into the previous-frame set, GetButtonDown is true only on the
        // first frame of a line that names a button the line before did not.
        Engine.Hold(words.Where(w => !w.Contains('=')), axes);
        for (var i = 0; i < frames && !Engine.Quit; i++)
        {
            Engine.Step();
        }
        return Status();
    }

    public static string Status()
    {
        if (Engine.Scene == "MainMenu")
        {
            var panels = new[] { Menu.CreditsPan, Menu.HowToPan }.Where(p => p.activeSelf).Select(p => p.name);
            // Only direct children of Menu that carry a Button are listed. The panels are children
            // too but have no Button, and their Back buttons sit one level lower, so none of them
            // appear here.
            var buttons = Enumerable.Range(0, Menu.transform.childCount).Select(i => Menu.transform.GetChild(i).gameObject)
                .Where(b => b.activeSelf && b.GetComponent<Button>() != null).Select(b => b.name);
            // Casting to Vector2 drops Z, and its ToString gives two decimals, as in "flyer (0.00,
            // 120.00)".
            return $"{Engine.Scene} | panels: {string.Join(" ", panels.DefaultIfEmpty("none"))} | buttons: {string.Join(" ", buttons)} | flyer {(Vector2)Flyer.transform.position}";
        }
        // The index is taken before inactive meteors are filtered out, so it is the child's place
        // among all four pooled meteors, as in "2 rock (20.00, 1.50)". The state is rock while the
        // Meteorite child is active, otherwise resource while the Resource child is active,
        // otherwise empty.
        var meteors = Enumerable.Range(0, Meteors.transform.childCount).Select(i => Meteors.transform.GetChild(i).GetComponent<MeteorBehaviour>())
            .Select((m, i) => !m.gameObject.activeSelf ? null : $"{i} {(m.Meteorite.gameObject.activeSelf ? "rock" : m.Resource.gameObject.activeSelf ? "resource" : "empty")} {(Vector2)m.transform.position}").Where(m => m != null);
        // The prices read health first, then cannon, dodge and engine. Bullets counts only the
        // active pooled ones.
        return string.Format(CultureInfo.InvariantCulture, "{0} | ship {1} | health {2:0.00} | score {3} | resources {4} | prices {5} | bullets {6} | meteors: {7}{8}",
            Engine.Scene, (Vector2)Ship.transform.position, Health.fillAmount, ScoreText.text, ResourcesText.text, string.Join(" ", UpgradePriceTexts.Prepend(PriceText).Select(t => t.text)),
            Pool.Bullets.Count(b => b.gameObject.activeSelf), string.Join(", ", meteors.DefaultIfEmpty("none")), GameOverPanel.activeSelf ? " | GAME OVER" : "");
    }

    static void BuildMenu()
    {
        // The audio manager is made first, because the buttons below bind its ButtonAcceptPlay and
        // ButtonBackPlay to this instance.
        var audio = BuildAudio();
        Menu = new GameObject("Menu").AddComponent<MenuEvents>();
        Menu.PlayBut = Button("PlayBut", Menu.transform, audio.ButtonAcceptPlay, Menu.Play);
        Menu.CreditsBut = Button("CreditsBut", Menu.transform, audio.ButtonAcceptPlay, Menu.Credits);
        Button("HowToBut", Menu.transform, audio.ButtonAcceptPlay, Menu.HowTo);
        // Quit gets no sound listener, unlike the other three menu buttons.
        Menu.QuitBut = Button("QuitBut", Menu.transform, Menu.QuitGame);
        Menu.CreditsPan = Panel("CreditsPan", Menu, audio);
        Menu.HowToPan = Panel("HowToPan", Menu, audio);

        Flyer = new GameObject("Flyer").AddComponent<Animate>();
        Flyer.transform.position = new Vector3(0, 120, 0);
        Flyer.speed = 2;
        Flyer.amount = 15;
        Planet = new GameObject("Planet").AddComponent<AutoRotate>();
        Planet.RotationScale = new Vector3(0, 0, 1);
    }

    static void BuildGame()
    {
        var ui = new GameObject("UI") { tag = "UI" };
        // StatsLoader finds the health Image as child 0 of the UI's child 0, and the price as its
        // child 2.
        Health = Child("HealthBar", Child("Container", ui.transform).transform).AddComponent<Image>();
        // HealthIcon and HealthLabel take child indexes 0 and 1 of the health bar, which puts
        // HealthPrice at index 2. Likewise, Container must be the UI's first child. Reordering
        // these Child calls moves what StatsLoader finds.
        Child("HealthIcon", Health.transform);
        Child("HealthLabel", Health.transform);
        PriceText = Child("HealthPrice", Health.transform).AddComponent<Text>();
        ResourcesText = Child("Resources", ui.transform).AddComponent<Text>();
        ScoreText = Child("Score", ui.transform).AddComponent<Text>();
        // The panel is built active so its buttons can be added, then hidden below. Status reports
        // GAME OVER only after OnGameOver shows it again.
        var panel = GameOverPanel = Child("GameOver", ui.transform);
        var manager = new GameObject("UIManager").AddComponent<UIManager>();
        manager.sceneToReload = "Game";
        manager.mainMenuScene = "MainMenu";
        // Listeners run in the order they are added, so SetTime(1) restores time before the reload
        // or menu load.
        Button("Retry", panel.transform, () => manager.SetTime(1), manager.ReloadLevel);
        Button("Menu", panel.transform, () => manager.SetTime(1), manager.LoadMenuScene);
        panel.SetActive(false);

        var loader = new GameObject("StatsLoader").AddComponent<StatsLoader>();
        loader.scoredata = Score;
        loader.statsdata.ResourcesAmountUI = ResourcesText;
        // The order of these names fixes indexes 0 to 2, which the three assignments below and the
        // price order in Status rely on.
        UpgradePriceTexts = new[] { "CannonPrice", "ControlsPrice", "MotorsPrice" }.Select(name => Child(name, ui.transform).AddComponent<Text>()).ToArray();
        loader.statsdata.CannonPriceUI = UpgradePriceTexts[0];
        loader.statsdata.ControlsPriceUI = UpgradePriceTexts[1];
        loader.statsdata.MotorsPriceUI = UpgradePriceTexts[2];

        var bullet = new GameObject("Bullet") { tag = "Bullet" };
        bullet.AddComponent<CircleCollider2D>().radius = 0.25f;
        var shot = bullet.AddComponent<Bullet>();
        shot.Speed = 15;
        shot.Countdown = 2;
        shot.RB = bullet.AddComponent<Rigidbody2D>();
        // The template stays inactive, so it is left out of physics, Awake and Update.
        bullet.SetActive(false);

        Ship = new GameObject("Ship") { tag = "Player" };
        Ship.transform.position = new Vector3(-10, 0, 0);
        Ship.AddComponent<CircleCollider2D>().radius = 1;
        var controller = Ship.AddComponent<SpaceshipController>();
        controller.TranslationSpeed = new Vector2(8, 8);
        controller.MinBounds = new Vector2(-15, -10);
        controller.MaxBounds = new Vector2(15, 10);
        Pool = Ship.AddComponent<BulletPooling>();
        Pool.Ammo = 5;
        Pool.BulletPrefab = bullet;
        Pool.SpawnPoint = Child("SpawnPoint", Ship.transform).transform;
        // The spawn point is 1.5 units ahead of the ship. That is more than the ship's radius of 1
        // plus the bullet's radius of 0.25, which is 1.25, so a bullet appearing there does not
        // start out overlapping the ship.
        Pool.SpawnPoint.localPosition = new Vector3(1.5f, 0, 0);
        var shoot = Ship.AddComponent<SpaceshipShoot>();
        shoot.Bullets = Pool;
        shoot.VFX = Child("FireVFX", Ship.transform).AddComponent<VisualEffect>();
        Stats = Ship.AddComponent<ShipStats>();
        Stats.MaxHealth = 100;
        Stats.loader = loader;
        Stats.OnGameOver = new UnityEvent();
        // Listeners run in order: time stops, then the game-over panel shows.
        Stats.OnGameOver.AddListener(() => manager.SetTime(0));
        Stats.OnGameOver.AddListener(() => panel.SetActive(true));

        var meteor = new GameObject("Meteor");
        var behaviour = meteor.AddComponent<MeteorBehaviour>();
        behaviour.Speed = 5;
        meteor.AddComponent<LifeSpanDeacivable>().MaxLifeSpan = 8;
        var rock = Child("Meteorite", meteor.transform);
        rock.AddComponent<CircleCollider2D>().radius = 1;
        rock.AddComponent<OnMeteoriteDestroy>().DamageAmount = 25;
        rock.AddComponent<AutoRotate>().RotationScale = new Vector3(0, 0, 3);
        var resource = Child("Resource", meteor.transform);
        resource.AddComponent<CircleCollider2D>().radius = 0.5f;
        resource.AddComponent<OnPickUp>().ResourceGain = 5;
        behaviour.Meteorite = rock.transform;
        behaviour.Resource = resource.transform;
        // Deactivated before copying, since a copy takes its source's active flag, so all four
        // meteors start inactive under MeteorSystem.
        meteor.SetActive(false);
        Meteors = new GameObject("MeteorSystem").AddComponent<MeteorSystem>();
        // At x = 20 the meteors start beyond the ship's right bound of 15.
        Meteors.transform.position = new Vector3(20, 0, 0);
        Meteors.TimingPerc = 1;
        for (var i = 0; i < 4; i++)
        {
            GameObject.Instantiate(meteor, Meteors.transform);
        }

        var game = new GameObject("GameMgr").AddComponent<GameMgr>();
        game.VelModifier = 1;
        game.scoreText = ScoreText;
        var shop = new GameObject("ShopMgr").AddComponent<ShopMgr>();
        shop.HealthPrice = 10;
        shop.CannonPrice = 15;
        shop.DodgePrice = 15;
        shop.EnginePrice = 15;
        shop.BoughtMultiplier = 1.5f;
        // The upgrades' labels show their starting prices, as typed in the editor.
        UpgradePriceTexts[0].text = shop.CannonPrice.ToString();
        UpgradePriceTexts[1].text = shop.DodgePrice.ToString();
        UpgradePriceTexts[2].text = shop.EnginePrice.ToString();
        shop.scoreData = Score;
        shop.loader = loader;
        shop.Ship = Stats;
        new GameObject("ShopInput").AddComponent<ShopInput>();
        BuildAudio();
    }

    // The sources in the order AudioMgr.Start reads them.
    static AudioMgr BuildAudio()
    {
        var audio = new GameObject("AudioMgr").AddComponent<AudioMgr>();
        // The order of the names sets the child indexes, 0 to 3.
        foreach (var name in new[] { "FXInsideShip", "FXOutsideShip", "FXOutsideShip2", "Music" })
        {
            Child(name, audio.transform).AddComponent<AudioSource>();
        }
        return audio;
    }

    static GameObject Child(string name, Transform parent)
    {
        var child = new GameObject(name);
        // With worldPositionStays false, the local position stays at zero, so a new child sits
        // exactly on its parent.
        child.transform.SetParent(parent, false);
        return child;
    }

    static GameObject Button(string name, Transform parent, params UnityAction[] onClick)
    {
        var button = Child(name, parent);
        var clicked = button.AddComponent<Button>().onClick;
        // Calls are added in argument order and run in that order on each click.
        foreach (var call in onClick)
        {
            clicked.AddListener(call);
        }
        return button;
    }

    // A hidden panel with a Back button that closes it.
    static GameObject Panel(string name, MenuEvents menu, AudioMgr audio)
    {
        var panel = Child(name, menu.transform);
        // The Back button is nested under the panel, so Engine.Click finds it only while the panel
        // is active. If both panels were open, the Credits one would be found first, because it
        // was created first.
        Button("Back", panel.transform, audio.ButtonBackPlay, () => menu.Back(panel));
        panel.SetActive(false);
        return panel;
    }
}
