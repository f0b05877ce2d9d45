/*
 * Drives the fight level as a player would and checks the result on screen, in saved prefs and in
 * the static game state. Each test calls Start to reset the statics and load a scene, then sends
 * Do command lines such as touch, leave, wait, pref and load, and reads the results back through
 * Obj, Get, Text, Shown and Playing. Engage and Life are this file's shorthands: Engage brings an
 * enemy into close combat, and Life reads that enemy's remaining life. Several tests set prefs and
 * then load level again before checking, so the asserted values come from the reloaded scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>What the fight level does, then the rules it rests on.</summary>
public class FightTests
{
    /// <summary>
    /// Engage makes the same three contacts as the opening of PunchingAnEnemyToDeathGivesXp, but
    /// without the one-second wait after the first contact. That test shows the enemy moving
    /// inward, reaching its ready animation and ending up under opponents.
    /// </summary>
    static void Engage(string enemy)
    {
        Do("touch Player " + enemy, "touch Player " + enemy, "touch " + enemy + "/HandBody Player");
    }

    /// <summary>
    /// Reads the life field of the villan component directly. The counts below show that a fresh
    /// enemy has 4: one fist hit leaves 3, and the other enemy in the last test still reads 4.
    /// </summary>
    static int Life(string enemy) => Get<villan>(enemy).life;

    [Fact]
    public void PunchingAnEnemyToDeathGivesXp()
    {
        Start("level");
        // The first touch plus a one-second wait is expected to pull the enemy inward to a z below
        // 9. The second touch brings it to ready, and the hand contact moves it under opponents.
        Do("touch Player villan1", "wait 1");
        Assert.True(Obj("villan1").transform.position.z < 9);
        Do("touch Player villan1");
        Assert.Equal("ready", Playing("villan1"));
        Do("touch villan1/HandBody Player");
        Assert.Equal("opponents", Obj("villan1").transform.parent.name);

        // Action is expected to choose an animation index from 2 to 11 inclusive and to disable
        // the action button.
        Do("Player actiondown");
        Assert.InRange(Hero.GetInteger("action"), 2, 11);
        Assert.False(Get<Button>("hud/action").interactable);
        // Each landed hit spawns a gonelife label showing the loss and the life left: 4 minus 1
        // gives -1 and 3.
        Do("touch herofist villan1");
        Assert.Equal("-1", Get<TextMesh>("gonelife(Clone)/gone").text);
        Assert.Equal("3", Get<TextMesh>("gonelife(Clone)/life").text);
        // A second touch with no leave in between takes nothing, so life stays 3. The fist has to
        // leave and touch again before it lands another point.
        Do("touch herofist villan1");
        Assert.Equal(3, Life("villan1"));
        Do("leave herofist villan1", "touch herofist villan1");
        Assert.Equal(2, Life("villan1"));
        // Only one of these two touches counts, taking life from 2 to 1, even with a second
        // between them and no leave.
        Do("touch herofist villan1", "wait 1", "touch herofist villan1");
        Assert.Equal(1, Life("villan1"));

        // The knee takes the last point. The enemy plays hit, queues one of two death clips and is
        // unparented from opponents; the kill count becomes 1, and 25 xp goes both to prefs and to
        // the hud.
        Do("touch heroknee villan1");
        Assert.Equal("hit", Playing("villan1"));
        Assert.Contains(Get<Animation>("villan1").queued[0], new[] { "die1", "die2" });
        Assert.Null(Obj("villan1").transform.parent);
        Assert.Equal(1, States.killcount);
        Assert.Equal(25, PlayerPrefs.GetInt("xp"));
        Assert.Equal("25", Text("hud/xp"));
        // Six seconds after the kill, the dead enemy's object is gone.
        Do("wait 6");
        Assert.Null(Obj("villan1"));
    }

    [Fact]
    public void EnemyBlowsTakeTheirAmountsUntilTheHeroDies()
    {
        Start("level");
        // Life is set to 300 and the level reloaded, so the life bar below divides by 300.
        Do("pref life 300", "load level");
        Engage("villan1");
        // Two seconds after engaging, the enemy is expected to be in its attack animation.
        Do("wait 2");
        Assert.Equal("attack", Playing("villan1"));
        // The plain fist takes 20: life goes from 300 to 280, the bar fill is 280/300 to three
        // places, and gone shows -20.
        Do("touch villan1/fist Player");
        Assert.Equal("280", Text("hud/life"));
        Assert.Equal(280f / 300, Get<Image>("hud/lifebar").fillAmount, 3);
        Assert.Equal("-20", Text("hud/gone"));
        // fist30 through fist60 each take the amount in their name: 280 - 30 - 40 - 50 - 60 leaves
        // 100. Gone shows only the last blow, -60.
        Do("touch villan1/fist30 Player", "touch villan1/fist40 Player", "touch villan1/fist50 Player", "touch villan1/fist60 Player");
        Assert.Equal("100", Text("hud/life"));
        Assert.Equal("-60", Text("hud/gone"));
        // A 50 blow leaves 50 and the joysticks stay up. The next 50 reaches 0, hides the
        // joysticks and stops play, but the wasted panel appears only two seconds later.
        Do("touch villan1/fist50 Player");
        Assert.True(Shown("Joysticks"));
        Do("touch villan1/fist50 Player");
        Assert.Equal("0", Text("hud/life"));
        Assert.False(Shown("Joysticks"));
        Assert.False(States.playing);
        Assert.False(Shown("gameover"));
        Do("wait 2");
        Assert.True(Shown("gameover/wasted"));
    }

    [Fact]
    public void BlockingLongerLetsMoreOfTheBlowThrough()
    {
        Start("level");
        // A blow one second into a held block is stopped completely: life stays at 100 and the hud
        // plays blocked.
        Do("Player blockdown", "wait 1", "touch villan1/fist30 Player");
        Assert.Equal("100", Text("hud/life"));
        Assert.Equal("blocked", Playing("hud/blocked"));
        // At 1.5 s a 30 blow takes 4, and at 2 s another takes 8, so the longer the block is held,
        // the more of the blow gets through.
        Do("wait 0.5", "touch villan1/fist30 Player");
        Assert.Equal("96", Text("hud/life"));
        Do("wait 0.5", "touch villan1/fist30 Player");
        Assert.Equal("88", Text("hud/life"));
    }

    [Fact]
    public void ReleasingTheBlockEndsItUnlessPressedAgainWithinTheGrace()
    {
        Start("level");
        // Pressing block again 0.3 s after releasing keeps the block, which is still on half a
        // second later. Releasing for 0.6 s ends it, and a 30 blow then lands in full, taking life
        // from 100 to 70.
        Do("Player blockdown", "Player blockup", "wait 0.3", "Player blockdown", "wait 0.5");
        Assert.True(States.blocking);
        Do("Player blockup", "wait 0.6");
        Assert.False(States.blocking);
        Do("touch villan1/fist30 Player");
        Assert.Equal("70", Text("hud/life"));
    }

    [Fact]
    public void HeavyAttackFinishesAnEnemyAndRearmsAfterItsCooldown()
    {
        Start("level");
        Engage("villan1");
        // Heavy is expected to pick action 12 or 13, disable its button and start a countdown that
        // first reads 29.
        Do("Player heavydown");
        Assert.InRange(Hero.GetInteger("action"), 12, 13);
        Assert.False(Get<Button>("hud/heavy").interactable);
        Assert.Equal("29", Text("hud/heavytimer"));
        // The thrust kills outright: dead is set, strangled plays, gone shows -100 and life 0. The
        // 25 xp arrives only after a further 1.5 s.
        Do("touch herothrust villan1");
        Assert.True(Get<villan>("villan1").dead);
        Assert.Equal("strangled", Playing("villan1"));
        Assert.Equal("-100", Get<TextMesh>("gonelife(Clone)/gone").text);
        Assert.Equal("0", Get<TextMesh>("gonelife(Clone)/life").text);
        Assert.Equal(0, PlayerPrefs.GetInt("xp"));
        Do("wait 1.5");
        Assert.Equal(25, PlayerPrefs.GetInt("xp"));

        Engage("villan2");
        // Pressed again 2.5 s after the first press, heavy leaves action at 0. After 27 more
        // seconds, 29.5 s in total, the timer text is blank, the button is back, and the kick
        // finishes the second enemy with die3.
        Do("wait 1", "Player heavydown");
        Assert.Equal(0, Hero.GetInteger("action"));
        Do("wait 27");
        Assert.Equal("", Text("hud/heavytimer"));
        Assert.True(Get<Button>("hud/heavy").interactable);
        Do("Player heavydown", "touch heroheavykick villan2");
        Assert.Equal("die3", Playing("villan2"));
    }

    [Fact]
    public void DartsAreBoughtWithXpAndFiredFromTheLaser()
    {
        Start("level");
        // With no darts, the dart button opens the get window, slows time to 0.01 and stops play.
        Do("Player dartBdown");
        Assert.True(Shown("getwindow/getdarts"));
        Assert.Equal(0.01f, Time.timeScale);
        Assert.False(States.playing);
        // Without enough xp, a dart purchase asks the store for coins. The store answers not paid
        // and no dart is given.
        Assert.Contains("store purchase coins: not paid", Do("Player buydart"));
        Assert.Equal(0, PlayerPrefs.GetInt("darts"));
        // With 60 xp a dart costs 50, leaving 10 xp and one dart.
        Do("pref xp 60", "Player buydart");
        Assert.Equal("10", Text("hud/xp"));
        Assert.Equal("1", Text("hud/darts"));
        Do("Player resumefromgetwindow");
        Assert.False(Shown("getwindow"));
        Assert.True(States.playing);

        // Once a dart is owned, the same button shows the aim stick instead. Firing spawns a dart
        // at the laser's z and uses up the dart.
        Do("Player dartBdown");
        Assert.True(Shown("JoystickAim"));
        Do("Player dartdown");
        Assert.Equal(Obj("Player/body/model/hero/laser").transform.position.z, Obj("dart(Clone)").transform.position.z);
        Assert.Equal("0", Text("hud/darts"));
    }

    [Fact]
    public void ShockwaveIsThrownAfterHalfASecondAndTheButtonComesBack()
    {
        Start("level");
        // With no waves, wave0 opens its get window. One wave costs 100 xp, so 100 leaves 0.
        Do("Player wave0");
        Assert.True(Shown("getwindow/getwaves"));
        Do("Player resumefromgetwindow", "pref xp 100", "Player buywave");
        Assert.Equal("0", Text("hud/xp"));
        // Firing disables the button at once, but the wave object appears only after 0.5 s, with
        // its own collider as WaveCollider.
        Do("Player wave0");
        Assert.False(Get<Button>("hud/wavebutton").interactable);
        Assert.Null(Obj("wave(Clone)"));
        Do("wait 0.5");
        Assert.NotNull(Obj("wave(Clone)"));
        Assert.True(Get<wave>("wave(Clone)").WaveCollider == Get<Collider>("wave(Clone)"));
        Assert.Equal("0", Text("hud/waves"));
        // The wave lasts one second, and the button comes back 1.5 s after that, 3 s after firing.
        Do("wait 1");
        Assert.Null(Obj("wave(Clone)"));
        Do("wait 1.5");
        Assert.True(Get<Button>("hud/wavebutton").interactable);
    }

    [Fact]
    public void WeaponsWrapAtBothEndsAndExplanationsToggle()
    {
        Start("level");
        // Left from weapon 0 wraps to 2, and right from 2 wraps back to 0; each step hides the
        // label of the weapon it left.
        Do("Player weaponleft");
        Assert.True(Shown("hud/weapon2") && Shown("hud/weaponimage2") && !Shown("hud/weapon0"));
        Do("Player weaponright");
        Assert.True(Shown("hud/weapon0") && !Shown("hud/weapon2"));
        Do("Player weaponright");
        Assert.True(Shown("hud/weaponimage1"));
        // The dart explanation plays tut2 and logs an analytics event. The fist explanation then
        // plays tutoff.
        Do("Player dartexpl");
        Assert.Equal("tut2", Playing("hud/explanation"));
        Assert.Contains("CGame/weapon_expanation0/darts", AndroidGoogleAnalytics.sent);
        Do("Player fistexpl");
        Assert.Equal("tutoff", Playing("hud/explanation"));
    }

    [Fact]
    public void BackPausesWithAnAdAndResumes()
    {
        Start("level");
        // Escape shows an interstitial and the pause panel, hides the joysticks and sets time
        // scale to 0. A second Escape closes the panel and restores 1.
        Assert.Contains("AdMob interstitial shown", Do("key Escape"));
        Assert.True(Shown("gameover/pause"));
        Assert.False(Shown("Joysticks"));
        Assert.Equal(0, Time.timeScale);
        Do("key Escape");
        Assert.False(Shown("gameover"));
        Assert.Equal(1, Time.timeScale);
        // The pause command followed by the resume button makes the same round trip through the
        // pause panel.
        Do("pause");
        Assert.True(Shown("gameover/pause"));
        Do("Player resume");
        Assert.True(Shown("Joysticks"));
    }

    [Fact]
    public void NoInterstitialOnPauseOnceAdsAreRemoved()
    {
        Start("level");
        // With adremoved saved and the level reloaded, Escape still pauses the game but prints no
        // interstitial.
        Do("pref adremoved 1", "load level");
        Assert.DoesNotContain("AdMob interstitial shown", Do("key Escape"));
        Assert.True(Shown("gameover/pause"));
    }

    [Fact]
    public void TheMoveStickWalksTheHeroAndResetsTheViewOncePerDrag()
    {
        Start("level");
        var view = Obj("Player/CameraAxis").transform;
        var hero = Obj("Player/body/model/hero").transform;
        // The view is turned to 60 before each drag, so the checks show whether that drag reset
        // it.
        view.localRotation = Quaternion.Euler(0, 60, 0);
        // The first drag of a gesture sets walk to the stick's 0.3 and zeroes the view's yaw.
        Do("Move_Turn_Joystick drag 0 0.3");
        Assert.Equal(0.3f, Hero.GetFloat("walk"), 3);
        Assert.Equal(0, view.localEulerAngles.y, 1);
        view.localRotation = Quaternion.Euler(0, 60, 0);
        hero.localRotation = Quaternion.Euler(0, 45, 0);
        // A drag that continues without a release leaves the view at 60 and zeroes the hero
        // model's own 45 yaw instead.
        Do("Move_Turn_Joystick drag 0 0.8");
        Assert.Equal(0.8f, Hero.GetFloat("walk"), 3);
        Assert.Equal(60, view.localEulerAngles.y, 1);
        Assert.Equal(0, hero.localEulerAngles.y, 1);
        // After a release, the next drag resets the view again. A drag and release on the camera
        // stick also resets it.
        Do("Move_Turn_Joystick release", "Move_Turn_Joystick drag 0 0.3");
        Assert.Equal(0, view.localEulerAngles.y, 1);
        view.localRotation = Quaternion.Euler(0, 60, 0);
        Do("cameraController drag 1 0", "cameraController release");
        Assert.Equal(0, view.localEulerAngles.y, 1);
    }

    [Fact]
    public void FightMusicStartsWithTheFightAndEndsAfterIt()
    {
        Start("level");
        // With background set to 1 and the level reloaded, music plays theme when the engagement
        // starts and switches to fight one second later.
        Do("pref background 1", "load level");
        Engage("villan1");
        Assert.Equal("theme", Get<AudioSource>("music").playing.name);
        Do("wait 1");
        Assert.Equal("fight", Get<AudioSource>("music").playing.name);
        // Two seconds after the hand leaves, the music runs its offon animation while fight is
        // still playing. Two seconds after that, theme is back.
        Do("leave villan1/HandBody Player", "wait 2");
        Assert.Equal("offon", Playing("music"));
        Assert.Equal("fight", Get<AudioSource>("music").playing.name);
        Do("wait 2");
        Assert.Equal("theme", Get<AudioSource>("music").playing.name);
    }

    [Fact]
    public void LaserGridKillsTheHero()
    {
        Start("level");
        // The laser grid takes life straight from 100 to 0 and stops play.
        Do("touch lasergrid Player");
        Assert.Equal("0", Text("hud/life"));
        Assert.False(States.playing);
    }

    [Fact]
    public void TheSniperFiresAHomingBulletSeenThroughItsCamera()
    {
        Start("level");
        // The sniper laser's touch sets time scale to 0.2, hides the laser and switches from the
        // player camera to the bullet's camera.
        Do("touch sniper/sniperlaser Player");
        Assert.Equal(0.2f, Time.timeScale);
        Assert.False(Shown("sniper/sniperlaser"));
        Assert.True(Shown("sniperbullet(Clone)/Camera"));
        Assert.False(Shown("Player/CameraAxis/camyAxis/Camera"));
        // The bullet's distance from the world origin is expected to fall within 0.1 s.
        float far = Obj("sniperbullet(Clone)").transform.position.magnitude;
        Do("wait 0.1");
        Assert.True(Obj("sniperbullet(Clone)").transform.position.magnitude < far);
        // The hit kills, turns off the trail and restores the player camera. The bullet object is
        // removed a second later.
        Do("touch sniperbullet(Clone) Player");
        Assert.Equal("0", Text("hud/life"));
        Assert.False(Get<TrailRenderer>("sniperbullet(Clone)").enabled);
        Assert.True(Shown("Player/CameraAxis/camyAxis/Camera"));
        Do("wait 1");
        Assert.Null(Obj("sniperbullet(Clone)"));

        // Contact with sniperscreen deactivates the sniper's laser, and leaving it shows the laser
        // again.
        Do("touch sniperscreen sniper");
        Assert.False(Obj("sniper/sniperlaser").activeSelf);
        Do("leave sniperscreen sniper");
        Assert.True(Shown("sniper/sniperlaser"));
    }

    [Fact]
    public void TheBombCountsDownAndIsDefusedByTouch()
    {
        Start("level");
        // The bomb timer starts at 2:04, which is 124 s, with the pointer at x 45 and a distance
        // of 28.
        Assert.Equal("2:04", Text("hud/bombtimer"));
        Assert.Equal(45, Get<RectTransform>("hud/bombpointer").anchoredPosition.x);
        Assert.Equal("28", Text("hud/bombpointer/distance"));
        // Turning the camera axis 90 degrees moves the pointer to -45, while the timer ticks down
        // to 2:03.
        Obj("Player/CameraAxis").transform.rotation = Quaternion.Euler(0, 90, 0);
        Do("wait 1");
        Assert.Equal("2:03", Text("hud/bombtimer"));
        Assert.Equal(-45, Get<RectTransform>("hud/bombpointer").anchoredPosition.x);
        // Touching the bomb defuses it and removes both the bomb and its hud pointer.
        Do("touch Player bomb");
        Assert.Equal("DEFUSED", Text("hud/bombtimer"));
        Assert.Null(Obj("bomb"));
        Assert.Null(Obj("hud/bombpointer"));
    }

    [Fact]
    public void TheBombLeftAloneExplodesAndItsBlastKills()
    {
        Start("level");
        // At 124.9 s the timer reads 0:00 but there is no blast yet. At 125 s the blast shows, the
        // timer reads 0.0 S and the camera jerks.
        Do("wait 124.9");
        Assert.Equal("0:00", Text("hud/bombtimer"));
        Assert.False(Shown("bombblast"));
        Do("wait 0.1");
        Assert.True(Shown("bombblast"));
        Assert.Equal("0.0 S", Text("hud/bombtimer"));
        Assert.Equal("jerk", Playing("Player/CameraAxis/camyAxis/Camera"));
        // The blast kills: life reads 0 and the player's JoystickEvent is marked dead.
        Do("touch bombblast Player");
        Assert.Equal("0", Text("hud/life"));
        Assert.True(Get<JoystickEvent>("Player").dead);
    }

    [Fact]
    public void TheObjectivePointerFollowsTheTargetUntilReached()
    {
        Start("level");
        // The pointer starts at -19. Moving the target to (10, 0, 10) shifts it to 45 after one
        // 0.02 s step, and reaching the target removes the pointer.
        Assert.Equal(-19, Get<RectTransform>("hud/targetpointer").anchoredPosition.x);
        Obj("target").transform.position = new Vector3(10, 0, 10);
        Do("wait 0.02");
        Assert.Equal(45, Get<RectTransform>("hud/targetpointer").anchoredPosition.x);
        Do("touch Player target");
        Assert.Null(Obj("hud/targetpointer"));
    }

    [Fact]
    public void FreeingTheHostageWinsTheLevel()
    {
        Start("level");
        // With ltl at 3, freeing the hostage plays free, hides the hud, stops play, unlocks level
        // 3 and logs victory for level 3. The victory window appears 3 s later.
        States.ltl = 3;
        Do("touch Player hostage");
        Assert.Equal("free", Playing("hostage"));
        Assert.False(Shown("hud"));
        Assert.False(States.playing);
        Assert.Equal(3, PlayerPrefs.GetInt("unlockedlevel"));
        Assert.Contains("CGame/level3/victory0", AndroidGoogleAnalytics.sent);
        Do("wait 3");
        Assert.True(Shown("WindowPanel/victory"));
    }

    [Fact]
    public void TheHostageIsFreedOnlyWhilePlayingAndTheUnlockOnlyRises()
    {
        Start("level");
        // While the get window has play stopped, a hostage touch starts no animation.
        Do("pref unlockedlevel 5", "Player dartBdown", "touch Player hostage");
        Assert.Null(Get<Animation>("hostage").playing);
        // After resuming, the hostage is freed, but ltl, reset to 0 by Start, does not lower the
        // saved unlock of 5.
        Do("Player resumefromgetwindow", "touch Player hostage");
        Assert.Equal(5, PlayerPrefs.GetInt("unlockedlevel"));
    }

    [Fact]
    public void TheKeeperShootsHalfASecondAfterContact()
    {
        Start("level");
        // The keeper's bullet is still absent at 0.46 s and present at 0.5 s, spawned at the gun's
        // x while the keeper plays shootgun.
        Do("touch Player keeper", "wait 0.46");
        Assert.Null(Obj("bullet(Clone)"));
        Do("wait 0.04");
        Assert.Equal("shootgun", Playing("keeper"));
        Assert.Equal(Obj("keeper/gun").transform.position.x, Obj("bullet(Clone)").transform.position.x);
    }

    [Fact]
    public void LeavingTheLevelGoesThroughLoading()
    {
        Start("level");
        States.ltl = 4;
        // NextLevel moves ltl from 4 to 5 and loads the loading scene with a tip that is not
        // empty.
        Do("Player NextLevel");
        Assert.Equal(5, States.ltl);
        Assert.Equal("loading", Application.loadedLevelName);
        Assert.NotEqual("", Text("tip"));
        // From the pause panel, GoHome sets ltl to 0 and armoury sets it to -2. Each restores time
        // scale 1 before loading.
        foreach (var (button, ltl) in new[] { ("GoHome", 0), ("armoury", -2) })
        {
            Do("load level", "key Escape", "Player " + button);
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(ltl, States.ltl);
            Assert.Equal("loading", Application.loadedLevelName);
        }
        // Rate saves rated as 1 and opens a market link. Feedback opens a mailto link and logs a
        // gameover feedback event.
        Do("load level", "Player rate");
        Assert.Equal(1, PlayerPrefs.GetInt("rated"));
        Assert.StartsWith("market://", Application.openedURL);
        Do("Player feedback");
        Assert.StartsWith("mailto:", Application.openedURL);
        Assert.Contains("CFeedback/feedback/gameover", AndroidGoogleAnalytics.sent);
    }

    [Fact]
    public void TheSavedCostumeIsWornInTheLevel()
    {
        Start("level");
        // Color 0 gives black textures. TrimEnd turns horn2 into the texture name blackhorn, while
        // suit and head keep their names.
        Do("pref color 0", "pref horn 2", "pref belt 0", "load level");
        foreach (var part in new[] { "suit", "head", "horn2" })
            Assert.Contains("texture black" + part.TrimEnd('2'), Do("show Player/body/model/hero/" + part));
        // Horn 2 shows the horn2 model and not horn1, and belt 0 hides the belt.
        Assert.True(Shown("Player/body/model/hero/horn2") && !Shown("Player/body/model/hero/horn1"));
        Assert.False(Shown("Player/body/model/hero/belt"));
    }

    [Fact]
    public void DamageLevelsAreReadFromTheSavedUpgrades()
    {
        Start("level");
        // Punch 3 gives fist damage 6, forehead 2 gives forehead damage 15, and kick, with no pref
        // saved, stays at 1.
        Do("pref punch 3", "pref forehead 2", "load level");
        Assert.Equal(6, States.fistdamage);
        Assert.Equal(1, States.kickdamage);
        Assert.Equal(15, States.foreheaddamage);
    }

    [Fact]
    public void HitsOnADeadIndexAreIgnoredUntilTheNextAttack()
    {
        Start("level");
        Engage("villan1");
        Engage("villan2");
        Do("Player actiondown");
        // attack.index picks which child of opponents the head hit goes to. The other enemy is
        // then touched with the fist.
        var struck = Obj("opponents").transform.GetChild(attack.index).name;
        var other = struck == "villan1" ? "villan2" : "villan1";
        Do("touch herohead " + struck, "touch herofist " + other);
        // After the head hit, a fist hit on the other enemy in the same attack takes nothing, so
        // it stays at 4. The next actiondown lets the fist take it to 3.
        Assert.Equal(4, Life(other));
        Do("wait 2", "Player actiondown", "touch herofist " + other);
        Assert.Equal(3, Life(other));
    }
}
