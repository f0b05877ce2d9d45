/*
 * Covers the home scene, the armoury, store purchases, rewarded videos, interstitials, sharing,
 * the plus one buttons and the privacy link. The Armoury helper resets the app on scene 0, applies
 * the given pref commands and only then loads armoury, so the armoury opens with those prefs
 * already saved. Results are read from printed output, PlayerPrefs, on-screen text and the
 * analytics events sent. The store answers not paid in these tests unless AnswerNextPaid is called
 * before the purchase.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>What the home screen, the armoury and the services do, then the rules they rest on.</summary>
public class HomeTests
{
    static void Armoury(params string[] prefs)
    {
        Start("0");
        Do(prefs);
        Do("load armoury");
    }

    [Fact]
    public void BuyingAnUpgradeSpendsXpAndRaisesItsLevel()
    {
        // Every first upgrade level costs 300 and each weapon 800. Damage starts at 7 of 31 and
        // added life at 0 of 300.
        Armoury("pref xp 1000");
        Assert.Equal("1000", Text("xp"));
        foreach (var item in new[] { "punch", "kick", "forehead", "forearm", "calf", "armour" })
            Assert.Equal("300 xp", Text("cost" + item));
        Assert.Equal("800 xp", Text("costsleepdart"));
        Assert.Equal("800 xp", Text("costshockwave"));
        Assert.Equal("7/31", Text("damage"));
        Assert.Equal("0/300", Text("lifeadded"));
        // Buying punch spends 300, taking xp from 1000 to 700. It saves punch 1, shows its first
        // marker and adds one damage. The next cost follows (level + 1) times base, 2 × 300 = 600.
        Do("armoury buypunch");
        Assert.Equal("700", Text("xp"));
        Assert.Equal(1, PlayerPrefs.GetInt("punch"));
        Assert.True(Shown("punch1") && !Shown("punch2"));
        Assert.Equal("600 xp", Text("costpunch"));
        Assert.Equal("8/31", Text("damage"));
    }

    [Fact]
    public void CostsGrowWithTheLevelAndStopAtTheCap()
    {
        // The same rule gives calf at level 3 a cost of 4 × 300 = 1200 and sleepdart at level 1 a
        // cost of 2 × 800 = 1600. Punch at 4 and forehead at 2 read FULL.
        Armoury("pref xp 5000", "pref punch 4", "pref kick 4", "pref forehead 2", "pref sleepdart 1", "pref calf 3");
        Assert.Equal("FULL", Text("costpunch"));
        Assert.Equal("FULL", Text("costforehead"));
        Assert.Equal("1600 xp", Text("costsleepdart"));
        Assert.Equal("1200 xp", Text("costcalf"));
        Assert.Equal("31/31", Text("damage"));
        // Buying a FULL item spends no xp and prints nothing from the store.
        Assert.DoesNotContain("store", Do("armoury buypunch", "armoury buyforehead"));
        Assert.Equal(5000, PlayerPrefs.GetInt("xp"));
        Assert.True(Shown("forehead2"));
        // Sleepdart takes 1600, leaving 5000 - 1600 = 3400. It then reads FULL, and dart damage
        // becomes 15.
        Do("armoury buysleepdart");
        Assert.Equal(3400, PlayerPrefs.GetInt("xp"));
        Assert.Equal("FULL", Text("costsleepdart"));
        Assert.Equal(15, States.dartdamage);
    }

    [Fact]
    public void HealthUpgradesAddTheirLevelTimesTenToLife()
    {
        Armoury("pref xp 2000", "pref forearm 2");
        // Forearm's new level 3 adds 3 × 10 = 30 life to 100, giving 130. Armour at level 1 then
        // adds 10 more, giving 140. Xp goes 2000 - 900 - 300 = 800.
        Do("armoury buyforearm");
        Assert.Equal(130, PlayerPrefs.GetInt("life"));
        Assert.Equal("30/300", Text("lifeadded"));
        Do("armoury buyarmour");
        Assert.Equal(140, PlayerPrefs.GetInt("life"));
        Assert.Equal(800, PlayerPrefs.GetInt("xp"));
    }

    [Fact]
    public void WithTooLittleXpABuyAsksTheStoreForCoins()
    {
        Armoury("pref xp 100");
        // Kick costs 300, so with 100 xp the store is asked for coins. It answers not paid, and
        // neither the level nor the xp changes.
        Assert.Contains("store purchase coins: not paid", Do("armoury buykick"));
        Assert.Equal(0, PlayerPrefs.GetInt("kick"));
        Assert.Equal(100, PlayerPrefs.GetInt("xp"));
    }

    [Fact]
    public void TheCostumeIsChosenAndShownInTheArmoury()
    {
        Armoury();
        // The default costume is red, with horn choice 2 and the belt on.
        Assert.True(Shown("red") && Shown("hornchoice2") && Shown("preview/belt"));
        Assert.Contains("texture redsuit", Do("show preview/suit"));
        // Goblack saves color 0, swaps the color marker and the preview textures, and plays a
        // click.
        Do("armoury goblack");
        Assert.Equal(0, PlayerPrefs.GetInt("color"));
        Assert.True(Shown("black") && !Shown("red"));
        Assert.Contains("texture blacksuit", Do("show preview/suit"));
        Assert.Contains("texture blackhead", Do("show preview/head"));
        Assert.Equal("click", Get<AudioSource>("armoury").playing.name);
        Do("armoury gogreen");
        Assert.Contains("texture greenhorn", Do("show preview/horn1"));
        // The saved horn value is one less than the choice number and matches the preview model:
        // horn4 saves 3 and shows horn3.
        Do("armoury horn4");
        Assert.Equal(3, PlayerPrefs.GetInt("horn"));
        Assert.True(Shown("preview/horn3") && Shown("hornchoice4") && !Shown("preview/horn1"));
        // Togglebelt saves belt 0 and hides both the preview belt and its choice marker.
        Do("armoury togglebelt");
        Assert.Equal(0, PlayerPrefs.GetInt("belt"));
        Assert.False(Shown("preview/belt") || Shown("beltchoice"));
    }

    [Fact]
    public void LeavingTheArmouryReportsTheChoicesAndGoesHome()
    {
        Armoury("pref life 120");
        Do("armoury home");
        // The four exit events follow the first recorded event: power 7, health from the life
        // pref, then color 1 and horn 1 for the defaults.
        Assert.Equal(new[] { "CArmoury/exit/power7", "CArmoury/exit/health120", "CArmoury/exit/color1", "CArmoury/exit/horn1" },
            AndroidGoogleAnalytics.sent.GetRange(1, 4));
        Assert.Equal("0", Application.loadedLevelName);
        Do("load armoury");
        // Escape in the armoury also shows an interstitial and returns to scene 0.
        Assert.Contains("AdMob interstitial shown", Do("key Escape"));
        Assert.Equal("0", Application.loadedLevelName);
    }

    [Fact]
    public void CoinsAreBoughtOnlyWhenTheStoreAnswersPaid()
    {
        Start("0");
        Do("wait 2");
        Assert.Equal("$0.99", Text("price"));
        // The price shows after two seconds. An unpaid answer leaves xp at 0, and after
        // AnswerNextPaid two buys end at 1000 xp.
        Assert.Contains("not paid", Do("myinapp buycoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("xp"));
        BillingStore.AnswerNextPaid();
        Do("myinapp buycoins", "myinapp buycoins");
        Assert.Equal(1000, PlayerPrefs.GetInt("xp"));
    }

    [Fact]
    public void ARewardedVideoPaysCoinsThatTheArmourySpends()
    {
        Armoury("pref xp 250");
        Do("wait 2");
        Assert.True(Shown("video/button"));
        // The video button appears after two seconds. Watching pays 100, taking xp from 250 to
        // 350, and hides the button; 350 then covers the 300 punch, leaving 50.
        Assert.Contains("offer popup", Do("video play"));
        Assert.Equal("350", Text("xp"));
        Assert.False(Shown("video/button"));
        Do("armoury buypunch");
        Assert.Equal(50, PlayerPrefs.GetInt("xp"));
    }

    [Fact]
    public void RewardedVideosInTheLevelGiveDartsAndShockwaves()
    {
        Start("level");
        // The level video buttons appear only after 0.2 s. Starting from none, one dart video
        // leaves 2 darts and one wave video leaves 1 wave.
        Assert.False(Shown("video/dart"));
        Do("wait 0.2");
        Assert.True(Shown("video/dart") && Shown("video/wave"));
        Do("video playdart", "video playwave");
        Assert.Equal("2", Text("hud/darts"));
        Assert.Equal("1", Text("hud/waves"));
    }

    [Fact]
    public void InterstitialsShowOnlyWhenLoaded()
    {
        Start("0");
        // Showad prints both that the ad is ready and that the interstitial was shown. After
        // adremoved is saved and the scene reloaded, it reports not ready.
        var shown = Do("ad showad");
        Assert.Contains("AdMob interstitial shown", shown);
        Assert.Contains("admob ad ready", shown);
        Do("pref adremoved 1", "load 0");
        Assert.Contains("admob ad not ready", Do("ad showad"));
    }

    [Fact]
    public void SharingPaysItsBonusOnce()
    {
        Start("0");
        Do("pref xp 100");
        // The first rewarded share starts a share activity, pays 250 (100 to 350), saves shared 1
        // and hides the free badge.
        var shared = Do("share OnShareSimpleTextwithreward");
        Assert.Contains("startActivity", shared);
        Assert.Contains("Checkout this Superhero game", shared);
        Assert.Equal("350", Text("xp"));
        Assert.Equal(1, PlayerPrefs.GetInt("shared"));
        Assert.False(Shown("share/free"));
        Assert.Contains("CShare/levelscreen/with_reward", AndroidGoogleAnalytics.sent);
        // A second rewarded share pays nothing, and the badge stays hidden after a reload.
        Do("share OnShareSimpleTextwithreward");
        Assert.Equal(350, PlayerPrefs.GetInt("xp"));
        Assert.Contains("startActivity", Do("share OnShareSimpleTexthome"));
        Assert.Contains("CShare/Home/share", AndroidGoogleAnalytics.sent);
        Do("load 0");
        Assert.False(Shown("share/free"));
    }

    [Fact]
    public void ThePlusOneButtonShowsAtStartAndHides()
    {
        Start("0");
        AN_PlusButton one = Get<myplus1>("plus1").PlusButton, two = Get<myplus2>("plus2").PlusButton;
        // Both plus buttons show at start, the first anchored upper left and the second centred.
        Assert.True(one.showing && two.showing);
        Assert.Equal(TextAnchor.UpperLeft, one.gravity);
        Assert.Equal(TextAnchor.MiddleCenter, two.gravity);
        Do("plus1 hideplus");
        Assert.False(one.showing);
        // After preexit, deactivating the second object leaves its button showing.
        Do("plus2 preexit");
        Obj("plus2").SetActive(false);
        Assert.True(two.showing);
        Start("0");
        one = Get<myplus1>("plus1").PlusButton;
        // Without preexit, deactivating the first object hides its button.
        Obj("plus1").SetActive(false);
        Assert.False(one.showing);
    }

    [Fact]
    public void ThePrivacyPolicyOpens()
    {
        Start("0");
        Do("policy OpenPrivacyPolicy");
        Assert.Contains("privacy-policy", Application.openedURL);
    }
}
