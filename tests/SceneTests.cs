/*
 * Exercises the intro cutscene, the traffic scene, the two car demo scenes, the joystick angle and
 * the analytics singleton. Miss takes the length of the difference between two unit vectors, so it
 * reads 0 when a transform faces a point and 2 when it faces directly away. Path following, turns
 * and bullet aim are all checked with it. Ways restarts traffic under thirty seeds to collect
 * every turn a taxi takes at a junction, because one run shows only one random choice.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>What the cutscene, traffic and car showroom do, then the rules they rest on.</summary>
public class SceneTests
{
    /// <summary>How far the transform's forward is from the way to the target (0 when it faces it).</summary>
    static float Miss(Transform t, Vector3 target) => (t.rotation * Vector3.forward - (target - t.position).normalized).magnitude;

    [Fact]
    public void TheIntroCutscenePlaysItsShotsInTurn()
    {
        // Intro keeps the screen from sleeping. Shot0 ends at 4 s, after which time runs at half
        // speed.
        Start("intro");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Do("wait 3.9");
        Assert.True(Shown("shot0"));
        Do("wait 0.1");
        Assert.False(Shown("shot0"));
        Assert.Equal(0.5f, Time.timeScale);
        // Two villains are shown at 8.4 s and the third at 10.4 s. At 12.8 s shot2 replaces shot1
        // and the intro camera.
        Do("wait 4.4");
        Assert.True(Shown("Villain1") && Shown("Villain2") && !Shown("Villain3"));
        Do("wait 2");
        Assert.True(Shown("Villain3") && !Shown("shot2"));
        Do("wait 2.4");
        Assert.True(Shown("shot2") && !Shown("shot1") && !Shown("IntroCamera"));
        // Shot3 starts at 25.8 s and not earlier.
        Do("wait 12.9");
        Assert.False(Shown("shot3"));
        Do("wait 0.1");
        Assert.True(Shown("shot3") && !Shown("shot2"));
        // Six seconds into shot3 a bullet leaves at the muzzle's x, aimed at the heroine's chest
        // with a Miss near 0.
        Do("wait 6");
        var bullet = Obj("bullet(Clone)").transform;
        Assert.Equal(Obj("shot3/muzzle").transform.position.x, bullet.position.x);
        Assert.Equal(0, Miss(bullet, Obj("heroine/chest").transform.position), 3);
    }

    [Fact]
    public void NameLabelsUseTheSavedNameOrSuperhero()
    {
        Start("intro");
        // With no saved name, both labels use Superhero. The talk line keeps a leading space that
        // a saved name does not get.
        Assert.Equal(" Superhero is here to save the city", Get<TextMesh>("talk").text);
        Assert.Equal("Welcome Superhero !", Get<TextMesh>("title").text);
        Do("pref name Ravi", "load intro");
        Assert.Equal("Ravi is here to save the city", Get<TextMesh>("talk").text);
        Assert.Equal("Welcome Ravi !", Get<TextMesh>("title").text);
    }

    [Fact]
    public void ACarFollowsItsPathAndLoopsBackToTheStart()
    {
        Start("traffic");
        var car = Obj("car").transform;
        // Touching path point 0 starts the car, and one second later it has moved 8 along z.
        Do("touch car path/0");
        float z = car.position.z;
        Do("wait 1");
        Assert.Equal(8, car.position.z - z, 1);
        // At point 1 the car turns to face point 2, and at point 3 it faces point 0 again. Hitting
        // another car removes it.
        Do("touch car path/1");
        Assert.Equal(0, Miss(car, Obj("path/2").transform.position), 2);
        Do("touch car path/3");
        Assert.Equal(0, Miss(car, Obj("path/0").transform.position), 2);
        Do("touch car car(Clone)");
        Assert.Null(GameObject.Find("car"));
    }

    [Fact]
    public void ATaxiTurnsAtJunctionsAndDrivesOn()
    {
        Start("traffic");
        var taxi = Obj("taxi").transform;
        // The taxi moves at 12 per second: one second after point 0 its z is about 2.24, and at
        // point 1 it is 50.24.
        Do("touch taxi path/0", "wait 1");
        Assert.Equal(12.24f, taxi.position.z + 10, 1);
        Do("touch taxi path/1");
        Assert.Equal(50.24f, taxi.position.z, 2);
        // Each junction digit allows one way: the first allows 2, the second 1 (straight) and the
        // third 3. So s001 allows only 3, and the taxi rides a turner playing 3 with its collider
        // off.
        Do("touch taxi s001");
        Assert.Equal("3", Playing("turner(Clone)"));
        Assert.Equal("turner(Clone)", taxi.parent.name);
        Assert.False(Get<Collider>("taxi").enabled);
        // Three seconds later the taxi is off the turner with its collider on. At s100 it takes
        // way 2, and half a second in its z has not changed.
        Do("wait 3");
        Assert.Null(taxi.parent);
        Assert.True(Get<Collider>("taxi").enabled);
        float z = taxi.position.z;
        Do("touch taxi s100", "wait 0.5");
        Assert.Equal("2", Playing("turner(Clone)"));
        Assert.Equal(z, taxi.position.z, 1);
    }

    /// <summary>Which ways a taxi takes at a junction over many tries: 1 straight, 2 or 3 a turn.</summary>
    static HashSet<string> Ways(string junction)
    {
        // The set of ways is built up over all the runs.
        var ways = new HashSet<string>();
        for (int seed = 0; seed < 30; seed++)
        {
            Start("traffic", seed);
            Do("touch taxi path/0", "touch taxi " + junction);
            // Each run records the turner's animation. With no turner, it records 1 if the
            // collider is off and none if the collider is still on.
            ways.Add(Obj("turner(Clone)") == null ? (Get<Collider>("taxi").enabled ? "none" : "1") : Playing("turner(Clone)"));
        }
        return ways;
    }

    [Fact]
    public void JunctionNamesBoundTheWaysTaken()
    {
        // These sets match the digit rule: s110 allows 2 and 1, s101 allows 2 and 3, s011 allows 1
        // and 3.
        Assert.Equal(new HashSet<string> { "1", "2", "3" }, Ways("s111"));
        Assert.Equal(new HashSet<string> { "1", "2" }, Ways("s110"));
        Assert.Equal(new HashSet<string> { "2", "3" }, Ways("s101"));
        Assert.Equal(new HashSet<string> { "1", "3" }, Ways("s011"));
    }

    [Fact]
    public void ATaxiSlowsInABrakeZoneAndRestoresItsSpeedOnLeaving()
    {
        Start("traffic");
        var taxi = Obj("taxi").transform;
        // 0.1 s into a brake zone the taxi moves at 9 per second, from 12 - 0.5 × 6.
        Do("touch taxi path/0", "touch taxi path/brake", "wait 0.1");
        float z = taxi.position.z;
        Do("wait 0.02");
        Assert.Equal(12 - 0.5f * 6, (taxi.position.z - z) / 0.02f, 1);
        // A second later it has stopped.
        Do("wait 1");
        z = taxi.position.z;
        Do("wait 0.1");
        Assert.Equal(z, taxi.position.z, 3);
        // Leaving the zone brings back the full 12 per second within one 0.02 s step.
        Do("leave taxi path/brake");
        z = taxi.position.z;
        Do("wait 0.02");
        Assert.Equal(12, (taxi.position.z - z) / 0.02f, 1);
    }

    [Fact]
    public void ATaxiBrakesForWhatIsAhead()
    {
        Start("traffic");
        // A taxi that touches a crashed car is removed.
        Do("touch car car(Clone)", "touch taxi car(Clone)");
        Assert.Null(Obj("taxi"));
        foreach (var ahead in new[] { "Player", "path/brake", "turner(Clone)" })
        {
            Start("traffic");
            // The view seeing the player, a brake zone or a turner each shows taxi/brake.
            Do("touch taxi path/0", "touch taxi s001", "touch taxi/view " + ahead);
            Assert.True(Shown("taxi/brake"));
        }
        // Leaving the turner, then the player entering and leaving, clears playerin. The taxi's
        // brake object entering does not set playerin.
        Do("leave taxi/view turner(Clone)", "touch taxi/view Player", "leave taxi/view Player", "touch taxi/view taxi/brake");
        Assert.False(Get<carview>("taxi/view").playerin);
    }

    [Fact]
    public void TheCarPresentationTurnsPaintsAndChangesScene()
    {
        Start("DemoScene1");
        // The sliders, applied through RotateAround, set the platform's yaw to 90 and the light's
        // pitch to 30.
        Do("slide Canvas/CarRotation 90", "platform RotateAround", "slide Canvas/Light 30", "light RotateAround");
        Assert.Equal(90, Obj("platform").transform.localEulerAngles.y, 2);
        Assert.Equal(30, Obj("light").transform.localEulerAngles.x, 2);
        Assert.Contains("texture blue", Do("show MainMesh"));
        // Two swaps turn blue into white and a third brings back blue, so the paint cycles through
        // three textures.
        Do("paint SwapTexture", "paint SwapTexture");
        Assert.Contains("texture white", Do("show MainMesh"));
        Do("paint SwapTexture");
        Assert.Contains("texture blue", Do("show MainMesh"));
        // Float spins at 30 degrees per second.
        float y = Obj("Float").transform.eulerAngles.y;
        Do("wait 1");
        Assert.Equal(30, Obj("Float").transform.eulerAngles.y - y, 1);
        // Restart reloads the current scene. Loading an unknown scene leaves DemoScene1 loaded.
        Do("menu LoadDriving");
        Assert.Equal("DemoScene2", Application.loadedLevelName);
        Do("menu Restart");
        Assert.Equal("DemoScene2", Application.loadedLevelName);
        Do("menu LoadPresentation");
        Assert.Equal("DemoScene1", Application.loadedLevelName);
        Do("load nowhere");
        Assert.Equal("DemoScene1", Application.loadedLevelName);
    }

    [Fact]
    public void WithOneCarTheCarButtonHidesAndTheOtherMovesAside()
    {
        Start("DemoScene2");
        // With the default single car, the car button hides and the drive button moves to (-100,
        // 50).
        Assert.False(Shown("Canvas/carbutton"));
        Assert.Equal(new Vector2(-100, 50).ToString(), Get<RectTransform>("Canvas/drivebutton").anchoredPosition.ToString());
    }

    [Fact]
    public void WithMoreCarsTheButtonsStayAsTheyAre()
    {
        Start("DemoScene2");
        // Two entries in Things make more than one car. A new button with both scripts stays
        // active and at x 0 after one 0.02 s step.
        Get<InstantiateThings>("Holder").Things = new GameObject[2];
        var button = new GameObject("button", typeof(RectTransform), typeof(DisableButton), typeof(MoveButton));
        Do("wait 0.02");
        Assert.True(button.activeInHierarchy);
        Assert.Equal(0, button.GetComponent<RectTransform>().anchoredPosition.x);
    }

    [Fact]
    public void TheJoystickAngleIsMeasuredFromUpTowardRight()
    {
        var move = new MovingJoystick();
        // Angles are in degrees from up toward right: (1, 0) gives 90, (-1, 0) gives -90 and (0,
        // -1) gives 180. Passing false returns radians.
        foreach (var (x, y, angle) in new[] { (0f, 1f, 0f), (1f, 0f, 90f), (-1f, 0f, -90f), (0f, -1f, 180f) })
        {
            move.joystickAxis = new Vector2(x, y);
            Assert.Equal(angle, move.Axis2Angle(), 3);
        }
        move.joystickAxis = new Vector2(1, 0);
        Assert.Equal(Mathf.Deg2Rad * 90, move.Axis2Angle(false), 3);
    }

    [Fact]
    public void OneAnalyticsSingletonPerScene()
    {
        Start("0");
        // The first access creates an object named Singleton of AndroidGoogleAnalytics, and the
        // generic Singleton returns the same instance.
        var made = AndroidGoogleAnalytics.instance;
        Assert.Same(made, SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance);
        Assert.Equal("Singleton of AndroidGoogleAnalytics", made.name);
        // Reloading destroys that object, and the next access makes a new one.
        Do("load 0");
        Assert.True(made == null);
        Assert.NotSame(made, AndroidGoogleAnalytics.instance);
        var placed = new GameObject("analytics", typeof(AndroidGoogleAnalytics)).GetComponent<AndroidGoogleAnalytics>();
        Do("load 0");
        // Added after the reload, this object's component is what instance returns.
        new GameObject("analytics", typeof(AndroidGoogleAnalytics));
        Assert.Same(GameObject.Find("analytics").GetComponent<AndroidGoogleAnalytics>(), AndroidGoogleAnalytics.instance);
    }
}
