using System.Linq;
using UnityEngine;

/// <summary>
/// Lays out the few objects of the menu and of level 1 that the main flow needs, with the game's own
/// classes wired as the scenes wire them. No scene file is read: the engine is not here.
/// </summary>
public static class Scenes
{
    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    public static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Make(name, parent, active).AddComponent<T>();

    public static Camera MainCamera()
    {
        Camera camera = Make<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.gameObject.AddComponent<AudioListener>();
        camera.gameObject.AddComponent<AudioSource>();
        Make<AudioSource>("Music", camera.gameObject);
        return camera;
    }

    /// <summary>A level list panel: its close button, the grid with its scroll, and the button template.</summary>
    public static GameObject LevelList(GameObject loading)
    {
        GameObject list = Make("LevelList", active: false);
        createLevelOverview overview = Make<createLevelOverview>("Grid", list);
        overview.scroll = new[] { overview.gameObject.AddComponent<scrolldirection>() };
        overview.levelTemplate = Make("LevelButton", overview.gameObject, false);
        overview.levelTemplate.AddComponent<UISprite>().spriteName = "buttongrey";
        levellabel button = overview.levelTemplate.AddComponent<levellabel>();
        button.LevelLabel = Make<UILabel>("Label", button.gameObject);
        button.stars = new[] { "StarLeft", "StarCenter", "StarRight" }.Select(n => Make<UISprite>(n, button.gameObject).gameObject).ToArray();
        button.Loading = loading;
        return list;
    }

    public class Menu
    {
        public GameObject menu, drive, levelList, close, loading;
        public carlist cars;
    }

    /// <summary>The menu scene (build index 1): cars, drive button and the hidden level list.</summary>
    public static Menu LayMenu()
    {
        var m = new Menu();
        MainCamera();
        m.menu = Make("Menu");
        m.loading = Make("Loading", active: false);
        m.cars = Make<carlist>("carlist");
        m.cars.CarList = new[] { "Sedan", "Pickup", "Van", "Coupe" }.Select(n => Make(n, m.cars.gameObject)).ToArray();
        m.cars.price = new[] { 0, 0, 0, 500 };
        SpawnCarLook look = Make<SpawnCarLook>("SpawnCarLook");
        look.ListOfCar = m.cars;
        onpressdrive drive = Make<onpressdrive>("Drive", m.menu);
        drive.carList = look;
        drive.HideObject = new[] { m.menu };
        drive.LevelList = m.levelList = LevelList(m.loading);
        m.close = Make("Close", m.levelList);
        m.close.AddComponent<clickclose>().drivebutton = drive;
        m.drive = drive.gameObject;
        return m;
    }

    public class Level
    {
        public GameObject car, gas, gameOver, complete, levels, ok;
        public VehicleControl control;
        public collision[] probes;
        public collisionUpdate bay;
        public SuccessLevel success;
        public StartPlaying playing;
    }

    /// <summary>
    /// Level 1's scene: the car with its crash handling, the gas and gear buttons, the bay's five probes and
    /// the level-complete panel. Points: 250 for parking, 100 at the least, so a clean park pays 250.
    /// </summary>
    public static Level LayLevel()
    {
        var l = new Level();
        Camera camera = MainCamera();
        camera.gameObject.AddComponent<CrashShow>().enabled = false;
        GameObject loading = Make("Loading", active: false);

        l.control = Make<VehicleControl>("Car");
        l.car = l.control.gameObject;
        l.car.tag = "Player";
        l.car.AddComponent<Rigidbody>();
        l.car.AddComponent<Collider>();
        VehicleCamera follow = camera.gameObject.AddComponent<VehicleCamera>();
        follow.target = l.car.transform;
        follow.views = new[] { new Vector3(0, 3, -8), new Vector3(0, 12, -1), new Vector3(0, 1, 1) };

        l.playing = Make<StartPlaying>("Points");
        l.playing.PointText = l.playing.gameObject.AddComponent<startPointAnimation>();
        l.playing.PointText.max = l.playing.SuccessPoint = 250;
        l.playing.SuccessMin = 100;

        crash carCrash = l.car.AddComponent<crash>();
        carCrash.properties = l.playing;
        carCrash.HitObject = (GameObject)Resources.Load("effects/HitEffect");
        l.gameOver = Make("GameOver", active: false);
        l.gameOver.AddComponent<gameover>().audioClip = new[] { new AudioClip("lose") };
        carCrash.GameOver = l.gameOver;
        carCrash.minusText = Make<createMinusText>("MinusText");
        carCrash.minusText.minusPointText = Make("Minus", carCrash.minusText.gameObject, false);
        carCrash.minusText.minusPointText.AddComponent<Animator>();
        carCrash.CrashSound = new[] { new AudioClip("crash1"), new AudioClip("crash2") };
        carCrash.minusPointSound = new AudioClip("minus");

        l.gas = Make("Gas");
        OnPressGas gas = l.gas.AddComponent<OnPressGas>();
        gas.control = l.control;
        gas.shift = Make<shiftchange>("Gear");

        l.probes = new[] { "Front", "Left", "Right", "Back", "Center" }.Select(n => Make<collision>(n)).ToArray();
        l.bay = Make<collisionUpdate>("Bay");
        l.bay.front = l.probes[0];
        l.bay.left = l.probes[1];
        l.bay.right = l.probes[2];
        l.bay.back = l.probes[3];
        l.bay.center = l.probes[4];
        l.bay.ProgressBar = Make<progressbarTime>("ProgressBar", active: false).gameObject;
        l.bay.ProgressBar.AddComponent<UISprite>();
        l.bay.DisableOnSuccess = new[] { l.gas };

        l.success = Make<SuccessLevel>("LevelComplete", active: false);
        l.complete = l.bay.Success = l.success.gameObject;
        l.complete.AddComponent<AudioSource>();
        l.success.SuccessMusic = new[] { new AudioClip("win1"), new AudioClip("win2") };
        l.success.Points = l.playing.PointText;
        l.success.playingVar = l.playing;
        l.success.PointsTop = Make<UILabel>("PointsTop", l.complete);
        l.success.PointsTop.text = PlayerPrefs.GetInt("gold").ToString();
        l.success.coinEffect = Make<createCoin>("Coins", l.complete);
        l.success.coinEffect.coinTemplate = Make("Coin", l.success.coinEffect.gameObject, false);
        l.success.coinEffect.coinTemplate.AddComponent<Animator>();
        l.success.coinEffect.coinTemplate.AddComponent<AudioSource>();
        l.success.starMainLeft = Make("StarLeft", l.complete, false);
        l.success.starMainCenter = Make("StarCenter", l.complete, false);
        l.success.starMainRight = Make("StarRight", l.complete, false);
        l.success.appname = "Parking";
        l.success.shareButton = Make<shareLevelCompleteOnFacebook>("Share", l.complete);
        l.success.shareButton.FB_link = "https://example.com/parking";
        l.success.shareButton.FB_image = "https://example.com/parking.png";

        l.levels = LevelList(loading);
        clickokay ok = Make<clickokay>("OK", l.complete);
        ok.complete = l.complete;
        ok.levels = l.levels;
        l.ok = ok.gameObject;
        return l;
    }

    /// <summary>The level buttons in the scene, by number.</summary>
    public static levellabel[] Buttons() =>
        Object.FindObjectsOfType(typeof(levellabel)).Cast<levellabel>().OrderBy(b => b.Level).ToArray();
}
