/*
 * Builds each scene in code: Register maps scene names to builder methods once, and each builder
 * makes its objects through Go and the small helpers on it, then fills the game scripts' public
 * fields with the objects and components they use. Templates sit under an inactive root, and one
 * label is handed to several scripts where they show the same value, such as the xp label given to
 * share, video, attack and the villans. Shop and Dress are reused by more than one scene. Host's
 * static constructor calls Register before any scene loads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build's scenes, built in code with the real scripts wired as a scene's Inspector would. Art,
/// sound and textures are blank placeholders; prefabs are kept under an inactive root "prefabs".
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Set by the first Register call, so later calls return at once and no scene name is added
    /// twice.
    /// </summary>
    static bool registered;

    public static void Register()
    {
        if (registered) return;
        registered = true;
        // "0" is the home scene, the one Program loads when no scene is named.
        Engine.AddScene("0", Home);
        Engine.AddScene("loading", Loading);
        Engine.AddScene("level", Level);
        Engine.AddScene("armoury", Armoury);
        Engine.AddScene("intro", Intro);
        Engine.AddScene("traffic", Traffic);
        Engine.AddScene("DemoScene1", DemoScene1);
        Engine.AddScene("DemoScene2", DemoScene2);
    }

    /// <summary>
    /// A child is moved to its parent's origin; callers that need an offset set localPosition or
    /// position afterwards, as Solid does.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, params Type[] types)
    {
        var go = new GameObject(name, types);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
        }
        return go;
    }

    /// <summary>
    /// An object holding one component of type T, which is returned in place of the object.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component => Go(name, parent, typeof(T)).GetComponent<T>();
    /// <summary>
    /// An object with a Collider at a local offset, or at that world position when there is no
    /// parent; Solid("1", path, 0, 0, 50) sits 50 along z from path.
    /// </summary>
    static GameObject Solid(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = Go(name, parent, typeof(Collider));
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }
    /// <summary>
    /// Returns its argument, so an object can be made and switched off in one expression.
    /// </summary>
    static GameObject Off(GameObject go) { go.SetActive(false); return go; }
    static Text Label(string name, GameObject parent, string text = "") { var t = Add<Text>(name, parent); t.text = text; return t; }
    /// <summary>
    /// An asset that has only a name; Show reports textures and sounds by that name.
    /// </summary>
    static T Named<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };
    static GameObject Prefabs() => Off(Go("prefabs"));

    static callad Ad() => Add<callad>("ad");

    /// <summary>
    /// "coins" is the product Host.Start lists at a price, and a paid purchase adds coinsxp to the
    /// saved xp: 200 becomes 1200.
    /// </summary>
    static void Inapp()
    {
        var store = Add<myinapp>("myinapp");
        store.products = new[] { "coins" };
        store.coins = "coins";
        store.coinsxp = 1000;
    }

    /// <summary>The coins shop of the home screen and the armoury.</summary>
    static void Shop(Text xp)
    {
        // kind is the same "coins" id under which myinapp saves the price text, and the Text sits
        // on the setprice object itself.
        Inapp();
        var price = Add<setprice>("price");
        price.kind = "coins";
        price.PriceText = price.gameObject.AddComponent<Text>();
        var video = Add<MyV4VC>("video");
        // coinmenu is the label the caller passed, the same Text its other scripts use for xp.
        video.coinmenu = xp;
        video.button = Go("button", video.gameObject);
    }

    static void Home()
    {
        // One top-level xp label serves both the share script and the shop's video.
        var xp = Label("xp", null);
        var share = Add<GeneralSharing>("share");
        share.killsgame = xp;
        share.free = Go("free", share.gameObject);
        Add<myplus1>("plus1");
        Add<myplus2>("plus2");
        Add<policy>("policy");
        Ad();
        Shop(xp);
    }

    static void Loading()
    {
        var tip = Add<LoadingTips>("tip");
        tip.TipText = tip.gameObject.AddComponent<Text>();
    }

    static void Level()
    {
        Go("States", null, typeof(States));
        var prefabs = Prefabs();
        // A template holding gone and life TextMesh children; each villan gets it as
        // gonelifesample.
        var gonelife = Go("gonelife", prefabs);
        Go("gone", gonelife, typeof(TextMesh));
        Go("life", gonelife, typeof(TextMesh));
        var dart = Solid("dart", prefabs);
        var wave = Go("wave", prefabs, typeof(Collider), typeof(wave)).GetComponent<wave>();
        // The wave's collider field points at the wave's own Collider.
        wave.WaveCollider = wave.GetComponent<Collider>();
        var bullet = Go("bullet", prefabs, typeof(Collider), typeof(bullet));

        // Camera rig: Player > CameraAxis > camyAxis > Camera, with the camera 2 up and 5 behind
        // and the viewpoint 10 ahead of the player.
        var player = Go("Player", null, typeof(Collider), typeof(JoystickEvent), typeof(attack));
        var camaxis = Go("CameraAxis", player, typeof(Animation));
        var camera = Go("Camera", Go("camyAxis", camaxis), typeof(Animation));
        camera.transform.localPosition = new Vector3(0, 2, -5);
        var viewpoint = Go("viewpoint", player);
        viewpoint.transform.localPosition = new Vector3(0, 0, 10);
        var enemydirection = Go("enemydirection", player);
        // hero sits three levels down, Player > body > model > hero, and its Animator goes to
        // JoystickEvent, attack, the hostage and HeroClips.
        var hero = Go("hero", Go("model", Go("body", player)), typeof(Animator));
        var clips = hero.AddComponent<HeroClips>();
        clips.anim = hero.GetComponent<Animator>();
        clips.limbs = new Collider[6];
        // Six names for the six limb slots, in this order; each limb is a Solid child of hero.
        string[] limbs = { "herofist", "herofoot", "heroknee", "herohead", "herothrust", "heroheavykick" };
        for (int i = 0; i < limbs.Length; i++) clips.limbs[i] = Solid(limbs[i], hero).GetComponent<Collider>();
        // transform.Find needs herothrust to exist already, so this line must follow the limb
        // loop.
        Go("neckpoint", hero.transform.Find("herothrust").gameObject);
        var laser = Go("laser", hero);
        var heavykick = Go("heavykick", hero);
        var horns = new GameObject[4];
        for (int i = 0; i < 4; i++) horns[i] = Go("horn" + i, hero);
        var belt = Go("belt", hero);
        var opponents = Go("opponents");

        var hud = Go("hud");
        var life = Label("life", hud, "100");
        var xp = Label("xp", hud);
        // The villans and JoystickEvent fetch these Animations with GetComponent, so they are
        // added here to the xp and gone labels.
        xp.gameObject.AddComponent<Animation>();
        var darts = Label("darts", hud);
        var waves = Label("waves", hud);
        var heavytimer = Label("heavytimer", hud);
        var bombtimer = Label("bombtimer", hud);
        var gone = Label("gone", hud);
        gone.gameObject.AddComponent<Animation>();
        var lifebar = Add<Image>("lifebar", hud);
        Button action = Add<Button>("action", hud), heavy = Add<Button>("heavy", hud);
        Button dartbutton = Add<Button>("dartbutton", hud), wavebutton = Add<Button>("wavebutton", hud);
        var weapons = new Transform[3];
        var weaponimages = new Transform[3];
        // Three weapon slots, each with an image; only slot 0 starts active.
        for (int i = 0; i < 3; i++)
        {
            weapons[i] = Go("weapon" + i, hud).transform;
            weaponimages[i] = Go("weaponimage" + i, hud).transform;
            if (i > 0) { Off(weapons[i].gameObject); Off(weaponimages[i].gameObject); }
        }
        var bombpointer = Go("bombpointer", hud, typeof(RectTransform)).GetComponent<RectTransform>();
        Label("distance", bombpointer.gameObject);
        var targetpointer = Go("targetpointer", hud, typeof(RectTransform)).GetComponent<RectTransform>();
        // Switched off after the distance label is added, so each pointer and its child start
        // hidden together.
        Off(bombpointer.gameObject);
        Off(targetpointer.gameObject);

        // Each window and its children start inactive, root and child alike.
        var gameover = Off(Go("gameover"));
        GameObject wasted = Off(Go("wasted", gameover)), pause = Off(Go("pause", gameover));
        var getwindow = Off(Go("getwindow"));
        GameObject getdarts = Off(Go("getdarts", getwindow)), getwaves = Off(Go("getwaves", getwindow));
        var window = Off(Go("WindowPanel"));
        var victory = Off(Go("victory", window));
        // The two sticks are reached by name with commands such as "Move_Turn_Joystick drag 0 1",
        // and each move they report carries that name as joystickName.
        var joysticks = Go("Joysticks");
        Go("Move_Turn_Joystick", joysticks, typeof(EasyJoystick));
        Go("cameraController", joysticks, typeof(EasyJoystick));
        var aim = Off(Go("JoystickAim"));

        var music = Go("music", null, typeof(AudioSource), typeof(Animation)).GetComponent<AudioSource>();
        music.clip = Named<AudioClip>("theme");
        // Started while the scene is built; JoystickEvent gets this same source along with the
        // "fight" clip.
        music.Play();

        // The sniper stands high and far, at (0, 10, 60), with its laser as a child collider.
        var sniper = Go("sniper", null, typeof(Collider), typeof(sniperonoff)).GetComponent<sniperonoff>();
        sniper.transform.position = new Vector3(0, 10, 60);
        sniper.sniperlaser = Solid("sniperlaser", sniper.gameObject);
        Solid("sniperscreen");
        Solid("lasergrid");
        // A template under prefabs whose scope camera, hit sound and scope UI are inactive
        // children; JoystickEvent keeps its transform as sniperbulletsample.
        var sniperbullet = Go("sniperbullet", prefabs, typeof(Collider), typeof(TrailRenderer), typeof(sniperbullet)).GetComponent<sniperbullet>();
        sniperbullet.player = player.transform;
        sniperbullet.bullet = sniperbullet.GetComponent<TrailRenderer>();
        sniperbullet.ScopeCamera = Off(Go("Camera", sniperbullet.gameObject));
        sniperbullet.hitsound = Off(Go("hitsound", sniperbullet.gameObject));
        sniperbullet.sniperui = Off(Go("scope", sniperbullet.gameObject));

        var e = player.GetComponent<JoystickEvent>();
        e.clip = Named<AudioClip>("fight");
        e.source = music;
        // blocked, bloody and blockscreen are HUD objects that exist only to carry an Animation
        // for JoystickEvent.
        e.blocked = Add<Animation>("blocked", hud);
        e.hero = hero.GetComponent<Animator>();
        e.camanimation = camera.GetComponent<Animation>();
        e.camaxisanimation = camaxis.GetComponent<Animation>();
        e.bloodyanimation = Add<Animation>("bloody", hud);
        e.blockscreenanimation = Add<Animation>("blockscreen", hud);
        e.herotransform = hero.transform;
        e.viewpoint = viewpoint.transform;
        e.cam = camera.transform;
        e.camaxis = camaxis.transform;
        e.enemydirestion = enemydirection.transform;
        e.actionbutton = action;
        e.heavybutton = heavy;
        e.opponents = opponents.transform;
        e.lifebar = lifebar;
        e.lifetext = life;
        e.gameover = gameover;
        e.wasted = wasted;
        e.pause = pause;
        e.jys = joysticks;
        e.gonetext = gone;
        e.gonetextanim = gone.GetComponent<Animation>();
        e.sniperbulletsample = sniperbullet.transform;
        e.sniperlaser = sniper.sniperlaser.transform;

        // attack gets the Joysticks object twice, as Joystick and Joysticks, and the same darts,
        // waves and xp labels that the video and the villans get.
        var a = player.GetComponent<attack>();
        a.opponents = opponents.transform;
        a.hero = hero.transform;
        a.heroanim = hero.GetComponent<Animator>();
        a.weapons = weapons;
        a.weaponimages = weaponimages;
        a.dartA = dartbutton;
        a.actionA = action;
        a.actionHeavy = heavy;
        a.wave0button = wavebutton;
        a.Joystick = joysticks;
        a.JoystickAim = aim;
        a.laser = laser.transform;
        a.dartsample = dart.transform;
        a.wavesample = wave.transform;
        a.borderanim = Add<Animation>("border", hud);
        a.explanation = Add<Animation>("explanation", hud);
        a.darttext = darts;
        a.wavetext = waves;
        a.Joysticks = joysticks;
        a.getwindow = getwindow;
        a.getdarts = getdarts;
        a.getwaves = getwaves;
        a.xptext = xp;
        a.timer = heavytimer;

        // Two villans side by side: n = 1 stands at (0, 0, 10) and n = 2 at (5, 0, 10). Both get
        // the same player, opponents, gone-life template and xp label.
        for (int n = 1; n <= 2; n++)
        {
            var v = Go("villan" + n, null, typeof(villan), typeof(Animation), typeof(SphereCollider), typeof(CapsuleCollider), typeof(Rigidbody), typeof(AudioSource)).GetComponent<villan>();
            v.transform.position = new Vector3(5 * (n - 1), 0, 10);
            Go("4", v.gameObject);
            foreach (var part in new[] { "HandBody", "fist", "fist30", "fist40", "fist50", "fist60" }) Solid(part, v.gameObject);
            v.touch = Off(Go("touch", v.gameObject));
            v.player = player.transform;
            v.opponents = opponents.transform;
            v.gonelifesample = gonelife.transform;
            v.soundsource = v.GetComponent<AudioSource>();
            v.hitsound = Named<AudioClip>("hit");
            v.XpText = xp;
            v.xpgainanim = xp.GetComponent<Animation>();
            v.heavykickcontainer = heavykick.transform;
        }

        // The keeper at (-5, 0, 30) gets the bullet template and a gun child; the hostage stands 2
        // further along z at 32.
        var keeper = Go("keeper", null, typeof(Collider), typeof(Animation), typeof(Rigidbody), typeof(villankeepinghostage)).GetComponent<villankeepinghostage>();
        keeper.transform.position = new Vector3(-5, 0, 30);
        keeper.gunpos = Go("gun", keeper.gameObject).transform;
        keeper.bullet = bullet;
        keeper.player = player.transform;

        // The hostage shares the hero's Animator and the camera axis Animation with the player's
        // scripts.
        var hostage = Go("hostage", null, typeof(Collider), typeof(Animation), typeof(target1)).GetComponent<target1>();
        hostage.transform.position = new Vector3(-5, 0, 32);
        hostage.hostageanim = hostage.GetComponent<Animation>();
        hostage.heroanim = hero.GetComponent<Animator>();
        hostage.WindowPanel = window;
        hostage.victory = victory;
        hostage.HudPanel = hud;
        hostage.camaxisanimation = camaxis.GetComponent<Animation>();

        var blast = Off(Go("bombblast", null, typeof(Collider), typeof(bombblast)));
        // The bomb starts with timeLeft 125, shows on bombtimer, holds the inactive blast and
        // points timebomb at its own object.
        var bomb = Go("bomb", null, typeof(Collider), typeof(TimeBomb)).GetComponent<TimeBomb>();
        bomb.transform.position = new Vector3(20, 0, 20);
        bomb.timeLeft = 125;
        bomb.timer = bombtimer;
        bomb.blast = blast;
        bomb.timebomb = bomb.gameObject;
        bomb.camanim = camera.GetComponent<Animation>();
        bomb.pointer = bombpointer;
        bomb.axis = camaxis.transform;

        var target = Go("target", null, typeof(Collider), typeof(trackme)).GetComponent<trackme>();
        target.transform.position = new Vector3(-10, 0, 30);
        target.pointer = targetpointer;
        target.axis = camaxis.transform;

        // The level gets its own store named "myinapp", and its video gets the same darts and
        // waves labels as attack.
        Ad();
        Inapp();
        var video = Add<Myvideo>("video");
        video.dartsui = darts;
        video.wavesui = waves;
        video.dartbutton = Off(Go("dart", video.gameObject)).transform;
        video.wavebutton = Off(Go("wave", video.gameObject)).transform;
        // Dress fills the costume's material and texture fields; horns and belt are set after it.
        var costume = Add<setcostume>("costume");
        Dress(costume, hero, horns);
        costume.horns = horns;
        costume.belt = belt;
        Add<GeneralSharing>("share").killsgame = xp;
    }

    /// <summary>
    /// The suit, head and horn materials, each colour's textures for them, and the model's suit, head
    /// and horns wearing them.
    /// </summary>
    static void Dress(Component c, GameObject model, GameObject[] horns)
    {
        // For each part: one material, three textures named colour plus part (field redhead gets
        // texture redhead), and its wearers. Fields are found by reflection, so the component must
        // declare suit, head, horn and each colour's version of them; a missing name makes
        // GetField return null and SetValue throw. All four horns share one material, while suit
        // and head each get a new child of the model.
        foreach (var part in new[] { "suit", "head", "horn" })
        {
            var worn = new Material(part);
            c.GetType().GetField(part).SetValue(c, worn);
            foreach (var colour in new[] { "black", "red", "green" })
                c.GetType().GetField(colour + part).SetValue(c, Named<Texture>(colour + part));
            foreach (var wearer in part == "horn" ? horns : new[] { Go(part, model) })
                wearer.AddComponent<Renderer>().sharedMaterial = worn;
        }
    }

    /// <summary>
    /// count inactive top-level objects named item1 to itemN: Bars("punch", 4) gives punch1 to
    /// punch4.
    /// </summary>
    static GameObject[] Bars(string item, int count)
    {
        var bars = new GameObject[count];
        for (int i = 0; i < count; i++) bars[i] = Off(Go(item + (i + 1)));
        return bars;
    }

    static void Armoury()
    {
        // The click sound plays from the armoury object itself.
        var a = Go("armoury", null, typeof(AudioSource), typeof(armoury)).GetComponent<armoury>();
        a.ClickSound = a.GetComponent<AudioSource>();
        a.ClickSound.clip = Named<AudioClip>("click");
        a.xptext = Label("xp", null);
        a.costpunch = Label("costpunch", null); a.costkick = Label("costkick", null);
        a.costforehead = Label("costforehead", null); a.costsleepdart = Label("costsleepdart", null);
        a.costshockwave = Label("costshockwave", null); a.costforearm = Label("costforearm", null);
        a.costcalf = Label("costcalf", null); a.costarmour = Label("costarmour", null);
        a.lifeadded = Label("lifeadded", null);
        a.damagetext = Label("damage", null);
        // Five upgrades get four bars each and three get two.
        a.scalespunch = Bars("punch", 4); a.scaleskick = Bars("kick", 4); a.scalesforehead = Bars("forehead", 2);
        a.scalessleepdart = Bars("sleepdart", 2); a.scalesshockwave = Bars("shockwave", 2);
        a.scalesforearm = Bars("forearm", 4); a.scalescalf = Bars("calf", 4); a.scalesarmour = Bars("armour", 4);
        // Colour choices in the order black, red, green, the same order Dress uses for the
        // textures.
        a.colorselections = new[] { Go("black"), Go("red"), Go("green") };
        a.hornselections = Bars("hornchoice", 4);
        a.beltselection = Go("beltchoice");
        // preview is dressed like the level's hero, with four horns and a belt.
        var preview = Go("preview");
        a.horns = new GameObject[4];
        for (int i = 0; i < 4; i++) a.horns[i] = Go("horn" + i, preview);
        a.herobelt = Go("belt", preview);
        Dress(a, preview, a.horns);
        // The armoury keeps the ad script; Shop then adds the store and hands its video the
        // armoury's xp label.
        a.ad = Ad();
        Shop(a.xptext);
    }

    static void Intro()
    {
        // shot1 starts active and links to shot2, which links to shot3; both later shots start
        // inactive, as do the three villains.
        var bullet = Go("bullet", Prefabs(), typeof(Collider), typeof(bullet));
        var shot0 = Go("shot0");
        var villains = new GameObject[3];
        for (int i = 0; i < 3; i++) villains[i] = Off(Go("Villain" + (i + 1)));
        var heroine = Go("heroine");
        heroine.transform.position = new Vector3(0, 0, 10);
        var chest = Go("chest", heroine);
        chest.transform.localPosition = new Vector3(0, 1.2f, 0);
        var camera = Go("IntroCamera");
        var shot1 = Go("shot1", null, typeof(scene2)).GetComponent<scene2>();
        var shot2 = Off(Go("shot2", null, typeof(scene3))).GetComponent<scene3>();
        var shot3 = Off(Go("shot3", null, typeof(scene4))).GetComponent<scene4>();
        shot1.Villain1 = villains[0]; shot1.Villain2 = villains[1]; shot1.Villain3 = villains[2];
        shot1.previous = shot0;
        shot1.next = shot2.gameObject;
        shot1.IntroCamera = camera;
        shot2.next = shot3.gameObject;
        shot3.bullet = bullet;
        shot3.GunMuzzle = Go("muzzle", shot3.gameObject).transform;
        // Set in world space after Go placed the muzzle at shot3's origin, giving (3, 1.5, 0).
        shot3.GunMuzzle.position = new Vector3(3, 1.5f, 0);
        shot3.heroinechest = chest.transform;
        // Starting texts for the two label scripts.
        Go("talk", null, typeof(TextMesh), typeof(pretalk)).GetComponent<TextMesh>().text = "is here to save the city";
        Go("title", null, typeof(TextMesh), typeof(NameSuffixLabel)).GetComponent<TextMesh>().text = "Welcome";
    }

    static void Traffic()
    {
        var prefabs = Prefabs();
        var turner = Go("turner", prefabs, typeof(Animation), typeof(Collider));
        var car = Solid("car", prefabs);
        Solid("Player", null, -20, 0, 100);
        var path = Go("path");
        // Path points 0 to 3 mark the corners of a 50-unit square: (0, 0, 0), (0, 0, 50), (50, 0,
        // 50), (50, 0, 0).
        Solid("0", path, 0, 0, 0); Solid("1", path, 0, 0, 50); Solid("2", path, 50, 0, 50); Solid("3", path, 50, 0, 0);
        // Seven s-named solids, all at z 25 on the path, with a brake further on at z 40.
        foreach (var s in new[] { "s100", "s010", "s001", "s110", "s101", "s011", "s111" }) Solid(s, path, 0, 0, 25);
        Solid("brake", path, 0, 0, 40);
        // A traffic car at z -5 and the taxi behind it at z -10, whose view sits 3 ahead of it
        // with an inactive brake child.
        var traffic = Solid("car", null, 0, 0, -5);
        traffic.AddComponent<TrafficCar>();
        var taxi = Go("taxi", null, typeof(Collider), typeof(carai)).GetComponent<carai>();
        taxi.transform.position = new Vector3(0, 0, -10);
        taxi.turner = turner.transform;
        var view = Go("view", taxi.gameObject, typeof(Collider), typeof(carview)).GetComponent<carview>();
        view.transform.localPosition = new Vector3(0, 0, 3);
        view.brake = Off(Solid("brake", taxi.gameObject));
        // A copy of the car template at (10, 0, -5); the template itself stays under the inactive
        // root.
        UnityEngine.Object.Instantiate(car, new Vector3(10, 0, -5), Quaternion.identity);
    }

    /// <summary>
    /// Shared by both demo scenes.
    /// </summary>
    static void Menu()
    {
        Go("Float", null, typeof(Rotate));
        Go("menu", null, typeof(ChangeScene));
    }

    static void DemoScene1()
    {
        var canvas = Go("Canvas");
        // Sliders set with Host's slide command, as in "slide CarRotation 0.5".
        Add<Slider>("CarRotation", canvas);
        Add<Slider>("Light", canvas);
        Go("platform", null, typeof(RotateCar));
        Go("light", null, typeof(RotateLight));
        Add<Renderer>("MainMesh").sharedMaterial = new Material("paint");
        var paint = Add<SwapCarTexture>("paint");
        // Three textures, blue, red and white, for the paint script; MainMesh starts with the
        // material named paint.
        paint.textures = new[] { Named<Texture2D>("blue"), Named<Texture2D>("red"), Named<Texture2D>("white") };
        Menu();
    }

    static void DemoScene2()
    {
        var holder = Add<InstantiateThings>("Holder");
        // Things holds one car, made as a child of Holder.
        holder.Things = new[] { Go("car", holder.gameObject) };
        var canvas = Go("Canvas");
        Go("carbutton", canvas, typeof(RectTransform), typeof(DisableButton));
        Go("drivebutton", canvas, typeof(RectTransform), typeof(MoveButton));
        Menu();
    }
}

/// <summary>
/// The hero's attack clips, as the Animator plays them on a device: while an action runs, the
/// hero's hit colliders are on.
/// </summary>
public class HeroClips : MonoBehaviour
{
    /// <summary>
    /// Level fills limbs with six colliders.
    /// </summary>
    public Animator anim;
    public Collider[] limbs;

    /// <summary>
    /// Each frame, a positive action integer on the Animator turns every limb collider on.
    /// </summary>
    void Update()
    {
        if (anim.GetInteger("action") > 0)
            foreach (var limb in limbs) limb.enabled = true;
    }
}
