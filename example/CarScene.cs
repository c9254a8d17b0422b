/*
 * Builds scene "car" in one pass. It wires the canvas and its screens into a GUIManager, gives a
 * SoundManager two audio sources and its clips, and adds the other managers, the player, car and
 * truck prefabs, road sections that make more road, and the water, follower, camera and scenery.
 * Child, Thing and Body are shared helpers. Road is a local function that captures player, car and
 * lorry, so those must exist before its first call. Engine.Prefab then takes the car, the truck
 * and the first road section out of the running scene, leaving them as templates for the live
 * roads' CreateRoad scripts.
 */
using UnityEngine;
using UnityEngine.UI;

// Scene "car", as the engine would load it: every script of src/ on its objects, wired as
// their fields, tags and names say. Art and sounds are named blank placeholders.
public static class CarScene
{
    public static void Build()
    {
        var canvas = new GameObject("Canvas");
        var gui = new GameObject("GUIManager").AddComponent<GUIManager>();
        gui.MainScreen = Child("MainScreen", canvas);
        gui.SettingsScreen = Child("SettingsScreen", canvas, false);
        gui.InstructionsScreen = Child("InstructionsScreen", canvas, false);
        // SecondPageOfInstructions sits under InstructionsScreen, so it stays hidden while that
        // screen is inactive, even if it is set active itself, because activeInHierarchy checks
        // every parent.
        gui.SecondPageOfInstructions = Child("SecondPageOfInstructions", gui.InstructionsScreen, false);
        gui.HighScoresScreen = Child("HighScoresScreen", canvas, false);
        gui.GameScreen = Child("GameScreen", canvas, false);
        gui.GameOverScreen = Child("GameOverScreen", canvas, false);
        gui.PauseScreen = Child("PauseScreen", canvas, false);
        gui.QuitScreen = Child("QuitScreen", canvas, false);
        gui.highScore = Child("HighScore", gui.HighScoresScreen).AddComponent<Text>();
        gui.Score = Child("Score", gui.GameScreen).AddComponent<Text>();
        gui.CurrentScore = Child("CurrentScore", gui.GameOverScreen).AddComponent<Text>();
        gui.HSCORE = Child("HSCORE", gui.GameOverScreen).AddComponent<Text>();
        gui.soundOnButton = Child("SoundOnButton", gui.MainScreen);
        gui.soundOffButton = Child("SoundOffButton", gui.MainScreen);
        gui.CarsoundOnButton = Child("CarSoundOnButton", gui.MainScreen);
        gui.CarsoundOffButton = Child("CarSoundOffButton", gui.MainScreen);

        var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        sound.soundSource = Child("Effects", sound.gameObject).AddComponent<AudioSource>();
        sound.musicSound = Child("Music", sound.gameObject).AddComponent<AudioSource>();
        sound.buttonSound = new AudioClip("button");
        sound.CarSound = new AudioClip("car");
        sound.carcrashSound = new AudioClip("crash");
        sound.AgainstCarSound = new AudioClip("knock");
        sound.TruckCarSound = new AudioClip("truck");
        sound.MusicSound = new AudioClip("music");
        sound.waterSound = new AudioClip("water");

        new GameObject("ScoreManager").AddComponent<ScoreManager>();
        new GameObject("Ads").AddComponent<AdmobHandler>();
        var rate = new GameObject("RatePopup").AddComponent<RatePopup>();
        rate.ratePopupOBJ = Child("RatePanel", canvas);
        rate.showPopupFirstTime = 3;
        rate.showPopupRepetative = 5;

        var player = Thing("Player", "Player", new Vector3(0, 1, 0), true);
        // The Rigidbody goes on before the scripts: AddComponent sends Awake at once, so a script
        // that looks up the body in Awake already finds it.
        Body(player);
        player.AddComponent<Movements>();
        player.AddComponent<Animator>();
        player.AddComponent<AnimTriggers>();
        gui.Player = player;

        // Prefabs: held outside the running scene, facing the player.
        var car = Thing("Car", "enemy", new Vector3(0, 2, 0), true);
        // Euler(0, 180, 0) is the quaternion (0, 1, 0, 0), which turns forward (0, 0, 1) into (0,
        // 0, -1), so the car faces down the negative z axis.
        car.transform.rotation = Quaternion.Euler(0, 180, 0);
        Body(car);
        car.AddComponent<agianst>();
        var lorry = Thing("Truck", "truck", new Vector3(0, 2, 0), true);
        lorry.transform.rotation = Quaternion.Euler(0, 180, 0);
        lorry.AddComponent<truck>().rb = Body(lorry);
        gui.enemy = car;
        gui.truck = lorry;
        // Road builds a section stretched tenfold along z with a trigger child. Its CreateRoad
        // gets the player, the car and truck prefabs and the road to copy; a null prefab makes the
        // section point at itself.
        GameObject Road(string name, string trigger, float z, GameObject prefab)
        {
            var road = Thing(name, "Untagged", new Vector3(0, 0, z), true);
            road.transform.localScale = new Vector3(1, 1, 10);
            var create = Child(trigger, road).AddComponent<CreateRoad>();
            create.gameObject.AddComponent<Collider>();
            (create.player, create.road, create.car, create.trucks) = (player, prefab ?? road, car, lorry);
            return road;
        }
        var section = Road("Road", "Trigger", 0, null);
        // Prefab removes these objects and their children from the running objects, so they get no
        // Start or Update and Find never returns them, yet they can still be copied with
        // Instantiate. The first section is built with Road beforehand so that its Trigger child
        // leaves with it.
        foreach (var prefab in new[] { car, lorry, section }) Engine.Prefab(prefab);
        // Three live sections at z = 0, 10 and 20, each pointing at the removed section rather
        // than at itself.
        for (int i = 0; i < 3; i++) Road("Road" + i, "Trigger" + i, 10 * i, section);

        var water = Thing("Water", "Untagged", new Vector3(0, -2, 0), true);
        water.GetComponent<Renderer>().materials = new[] { new Material("WaterMaterial") };
        water.AddComponent<WaterCollisionScore>();
        water.AddComponent<ScrollBehaviour>();
        var follower = Thing("Behind", "Untagged", new Vector3(0, 0, -200), false);
        follower.AddComponent<FollowPlayer>().player = player;
        follower.AddComponent<behind>();

        var camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 4, -8);
        // The MainCamera tag is what Camera.main looks for.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CamraFollow>();
        Thing("Spectator", "Untagged", new Vector3(8, 1, 15), true).AddComponent<LookAtBehaviour>().Target = player.transform;
        Thing("Billboard", "Untagged", new Vector3(-8, 3, 25), true).AddComponent<LookAtCameraBehaviour>();
        Thing("Spinner", "Untagged", new Vector3(8, 3, 40), true).AddComponent<RotateBehaviour>().RotationAmount = new Vector3(0, 90, 0);
        new GameObject("Sky").AddComponent<SkyBoxHandler>().SkyBoxes = new[] { new Material("SkyDay"), new Material("SkyDusk"), new Material("SkyNight") };
        Thing("JumpTrigger", "Untagged", new Vector3(0, 1, 50), false);
        Thing("Obstacle", "new", new Vector3(0, 1, 70), true);
    }

    /// <summary>
    /// A new object starts at the world origin, and setting its parent keeps that world position,
    /// so the child's local position offsets whatever position the parent has.
    /// </summary>
    static GameObject Child(string name, GameObject parent, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.parent = parent.transform;
        o.SetActive(active);
        return o;
    }

    // An object in the world that can be touched; a visible one has a (blank) renderer.
    static GameObject Thing(string name, string tag, Vector3 position, bool visible)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = position;
        o.AddComponent<Collider>();
        if (visible) o.AddComponent<Renderer>();
        return o;
    }

    // A body that rides the road: it keeps its height until a script frees it.
    static Rigidbody Body(GameObject o)
    {
        var body = o.AddComponent<Rigidbody>();
        // With FreezePositionY each physics step sets the vertical velocity to zero, so gravity
        // never pulls the body down.
        body.constraints = RigidbodyConstraints.FreezePositionY;
        return body;
    }
}
