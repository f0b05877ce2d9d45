/*
 * Runs the armoury screen, where the player spends saved xp on upgrade levels, picks a body
 * colour, horn and belt, and sees the resulting damage and life totals. All state lives in
 * PlayerPrefs. Each buy method rereads its level and the xp, checks the price, charges it through
 * bill, saves the new level and calls the matching refresh method to redraw its marks and next
 * price. The damage refresh methods also push damage values into the static States fields through
 * updatedamages, and the health upgrades add to the saved life value. Start calls refresh once so
 * every display matches the saved data, and home reports the totals and loads scene "0".
 */
using UnityEngine;
using UnityEngine.UI;
public class armoury : MonoBehaviour
{
    public myinapp inapp;

    public AudioSource ClickSound;
    public Text xptext;
    public Text costpunch;
    public Text costkick;
    public Text costforehead;
    public Text costsleepdart;
    public Text costshockwave;
    public Text costforearm;
    public Text costcalf;
    public Text costarmour;
    public Text lifeadded;
    /// <summary>
    /// Working copy of the saved "xp" value. refreshxp reloads it before each purchase and again
    /// after billing, so it is not the source of truth.
    /// </summary>
    private int xp;
    /// <summary>
    /// Punch level, from 0 up to the cap of 4. It is also the number of entries in scalespunch that
    /// are switched on.
    /// </summary>
    private int pospunch;

    /// <summary>
    /// One mark per bought level. It needs at least 4 entries, because refreshdpunch indexes up to
    /// 3; the other scales arrays follow the same rule with their own cap of 2 or 4.
    /// </summary>
    public GameObject[] scalespunch;

    private int poskick;
    public GameObject[] scaleskick;

    private int posforehead;
    public GameObject[] scalesforehead;

    private int possleepdart;
    public GameObject[] scalessleepdart;
    private int posshockwave;
    public GameObject[] scalesshockwave;

    private int posforearm;
    public GameObject[] scalesforearm;

    private int poscalf;
    public GameObject[] scalescalf;

    private int posarmour;
    public GameObject[] scalesarmour;

    /// <summary>
    /// Indexed by the saved colour: 0 black, 1 red, 2 green. resetcolor clears exactly 3 entries.
    /// </summary>
    public GameObject[] colorselections;
    private int color;
    public GameObject[] earselections;
    private int ear;
    public GameObject beltselection;
    private int belt;
    /// <summary>
    /// Scratch value shared by every buy method. It holds only the last computed price.
    /// </summary>
    private int cost;
    /// <summary>
    /// These materials are assets, so assigning mainTexture changes every renderer that uses them,
    /// not just this screen's model.
    /// </summary>
    public Material suit;
    public Material head;
    public Material horn;
    public Texture blackhead;
    public Texture blacksuit;
    public Texture blackhorn;
    public Texture redhead;
    public Texture redsuit;
    public Texture redhorn;
    public Texture greenhead;
    public Texture greensuit;
    public Texture greenhorn;
    public GameObject herobelt;
    /// <summary>
    /// horns and hornselections are indexed by the saved horn value and cleared four at a time, so
    /// each needs at least 4 entries.
    /// </summary>
    public GameObject[] horns;
    public GameObject[] hornselections;
    private int hornno;
    private int damage;
    /// <summary>
    /// A price is (level + 1) * 100 * multiplier, so punch at level 2 costs 3 * 100 * 3 = 900 xp
    /// and sleepdart at level 1 costs 2 * 100 * 8 = 1600 xp.
    /// </summary>
    private int costmultiplier, costmultiplierhealth, costmultiplierweapons;
    public Text damagetext;
    public callad ad;
    
    void Start()
    {
        SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CArmoury", "Start", "start");
        costmultiplier = 3;
        costmultiplierhealth = 3;
        costmultiplierweapons = 8;
        // The multipliers must be set before refresh, because refresh formats the price labels
        // with them.
        refresh();
        // When no object is named "myinapp", Find returns null and GetComponent throws. The empty
        // catch swallows that, and inapp keeps whatever the inspector assigned, possibly null.
        try
        {
            inapp = GameObject.Find("myinapp").GetComponent<myinapp>();
        }
        catch { }
    }

    void Update()
    {
        // On Android the back button arrives as Escape, so back leaves the screen and then asks
        // the ad component to show an ad.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            home();
            ad.showad();
        }
    }

    private void buycoins()
    {
        // If no purchase component was found, a failed buy simply does nothing beyond the lookup.
        if (inapp != null)
        {
            inapp.buycoins();
        }
    }

    public void horn1()
    {
        PlayerPrefs.SetInt("horn", 0);
        refreshhorns();
        ClickSound.Play();
    }
    public void horn2()
    {
        PlayerPrefs.SetInt("horn", 1);
        refreshhorns();
        ClickSound.Play();
    }
    public void horn3()
    {
        PlayerPrefs.SetInt("horn", 2);
        refreshhorns();
        ClickSound.Play();
    }
    public void horn4()
    {
        PlayerPrefs.SetInt("horn", 3);
        refreshhorns();
        ClickSound.Play();
    }
    private void refreshhorns()
    {
        // The default of 1 selects the second horn. A saved value outside 0 to 3 would index past
        // the arrays.
        hornno = PlayerPrefs.GetInt("horn", 1);
        resethorns();
        horns[hornno].SetActive(true);
        hornselections[hornno].SetActive(true);
    }
    private void resethorns()
    {
        // Every horn and highlight is switched off first, so exactly one stays active after
        // refreshhorns.
        for (int i = 0; i < 4; i++)
        {
            horns[i].SetActive(false);
            hornselections[i].SetActive(false);
        }
    }

    private void black()
    {
        suit.mainTexture = blacksuit;
        head.mainTexture = blackhead;
        horn.mainTexture = blackhorn;

    }
    private void red()
    {
        suit.mainTexture = redsuit;
        head.mainTexture = redhead;
        horn.mainTexture = redhorn;
    }
    private void green()
    {
        suit.mainTexture = greensuit;
        head.mainTexture = greenhead;
        horn.mainTexture = greenhorn;
    }






    public void goblack()
    {
        PlayerPrefs.SetInt("color", 0);
        refreshcolor();
        ClickSound.Play();

    }

    public void gored()
    {
        PlayerPrefs.SetInt("color", 1);
        refreshcolor();
        ClickSound.Play();
    }

    public void gogreen()
    {
        PlayerPrefs.SetInt("color", 2);
        refreshcolor();
        ClickSound.Play();
    }

    public void buypunch()
    {
        // The level and xp are reread from PlayerPrefs instead of trusting the fields, so a
        // purchase always builds on the saved values.
        pospunch = PlayerPrefs.GetInt("punch", 0);
        refreshxp();
        // At the cap, the press does nothing at all: no charge, no sound and no coin offer.
        if (pospunch < 4)
        {
            // Example: at saved level 0 the price is 1 * 100 * 3 = 300 xp; at level 3 it is 4 *
            // 100 * 3 = 1200 xp.
            cost = (pospunch + 1) * 100 * costmultiplier;
            print("cost=" + cost);
            // Equal xp is enough, so a player with exactly 300 xp buys the first punch level and
            // is left with 0.
            if (cost <= xp)
            {
                bill(cost);
                pospunch = pospunch + 1;
                PlayerPrefs.SetInt("punch", pospunch);
                refreshdpunch();
            }
            else
            {
                // Not enough xp opens the coin purchase instead of charging.
                buycoins();
            }
        }
    }

    public void buykick()
    {
        poskick = PlayerPrefs.GetInt("kick", 0);
        refreshxp();
        if (poskick < 4)
        {
            cost = (poskick + 1) * 100 * costmultiplier;
            print("cost=" + cost);
            if (cost <= xp)
            {
                bill(cost);
                poskick = poskick + 1;
                PlayerPrefs.SetInt("kick", poskick);
                refreshdkick();
            }
            else
            {
                buycoins();
            }
        }
    }

    public void buyforehead()
    {
        posforehead = PlayerPrefs.GetInt("forehead", 0);
        refreshxp();
        // Forehead has only two levels but is priced with the same multiplier as punch and kick:
        // 300 xp, then 600 xp.
        if (posforehead < 2)
        {
            cost = (posforehead + 1) * 100 * costmultiplier;
            print("cost=" + cost);
            if (cost <= xp)
            {
                bill(cost);
                posforehead = posforehead + 1;
                PlayerPrefs.SetInt("forehead", posforehead);
                refreshdforehead();
            }
            else
            {
                buycoins();
            }
        }
    }

    public void buysleepdart()
    {
        possleepdart = PlayerPrefs.GetInt("sleepdart", 0);
        refreshxp();
        if (possleepdart < 2)
        {
            // Weapons use the multiplier of 8, so the two levels cost 800 xp and then 1600 xp.
            cost = (possleepdart + 1) * 100 * costmultiplierweapons;
            print("cost=" + cost);
            if (cost <= xp)
            {
                bill(cost);
                possleepdart = possleepdart + 1;
                PlayerPrefs.SetInt("sleepdart", possleepdart);
                refreshdsleepdart();
            }
            else
            {
                buycoins();
            }
        }
    }

    public void buyshockwave()
    {
        posshockwave = PlayerPrefs.GetInt("shockwave", 0);
        refreshxp();
        if (posshockwave < 2)
        {
            cost = (posshockwave + 1) * 100 * costmultiplierweapons;
            print("cost=" + cost);
            if (cost <= xp)
            {
                bill(cost);
                posshockwave = posshockwave + 1;
                PlayerPrefs.SetInt("shockwave", posshockwave);
                refreshdshockwave();
            }
            else
            {
                buycoins();
            }
        }
    }

    public void buyforearm()
    {
        posforearm = PlayerPrefs.GetInt("forearm", 0);
        refreshxp();
        if (posforearm < 4)
        {
            cost = (posforearm + 1) * 100 * costmultiplierhealth;
            if (cost <= xp)
            {
                bill(cost);
                posforearm = posforearm + 1;
                // The life bonus uses the level after the increment, so levels 1 to 4 add 10, 20,
                // 30 and 40, which is 100 per item. With three health items that makes the 300
                // shown by updatelifeadded.
                updatelife(posforearm * 10);
                PlayerPrefs.SetInt("forearm", posforearm);
                refreshrforearm();
            }
            else
            {
                buycoins();
            }
        }
    }

    public void buycalf()
    {
        poscalf = PlayerPrefs.GetInt("calf", 0);
        refreshxp();
        if (poscalf < 4)
        {
            cost = (poscalf + 1) * 100 * costmultiplierhealth;
            print("cost=" + cost);
            if (cost <= xp)
            {
                bill(cost);
                poscalf = poscalf + 1;
                updatelife(poscalf * 10);
                PlayerPrefs.SetInt("calf", poscalf);
                refreshrcalf();
            }
            else
            {
                buycoins();
            }
        }
    }

    public void buyarmour()
    {
        posarmour = PlayerPrefs.GetInt("armour", 0);
        refreshxp();
        if (posarmour < 4)
        {
            cost = (posarmour + 1) * 100 * costmultiplierhealth;
            print("cost=" + cost);
            if (cost <= xp)
            {
                bill(cost);
                posarmour = posarmour + 1;
                updatelife(posarmour * 10);
                PlayerPrefs.SetInt("armour", posarmour);
                refreshrarmour();
            }
            else
            {
                buycoins();
            }
        }
    }

    private void bill(int n)
    {
        // Callers check cost <= xp first, so the saved xp never goes below zero here.
        xp = xp - n;
        PlayerPrefs.SetInt("xp", xp);
        // Rereading the saved value keeps the field and the label in step with what was just
        // written.
        refreshxp();
        ClickSound.Play();
       
    }

    private void refresh()
    {
        
        // Each refresh reads its own PlayerPrefs key, so the order only decides which one updates
        // its labels first.
        refreshxp();
        refreshdpunch();
        refreshdkick();
        refreshdforehead();
        refreshdsleepdart();
        refreshdshockwave();
        refreshdshockwave();
        refreshrforearm();
        refreshrcalf();
        refreshrarmour();
        refreshcolor();
        refreshhorns();
        refreshbelt();
        updatelifeadded();
        updatedamages();

    }

    private void refreshxp()
    {
        xp = PlayerPrefs.GetInt("xp", 0);
        xptext.text = xp + "";
    }

    private void refreshdpunch()
    {
        pospunch = PlayerPrefs.GetInt("punch", 0);
        // The i < 4 guard keeps an oversized saved level from indexing past the array. Marks are
        // only switched on, which is enough here because levels only rise on this screen.
        for (int i = 0; i < pospunch && i < 4; i++)
        {
            scalespunch[i].SetActive(true);
        }
        // The label shows the price of the next level, using the same formula as buypunch, or FULL
        // once the cap is reached.
        if (pospunch < 4)
        {
            costpunch.text = ((pospunch + 1) * 100 * costmultiplier) + " xp";
        }
        else
        {
            costpunch.text = "FULL";
        }
        // Every damage refresh recomputes the totals, so the shown damage follows each purchase.
        updatedamages();
    }

    private void refreshdkick()
    {
        poskick = PlayerPrefs.GetInt("kick", 0);
        for (int i = 0; i < poskick && i < 4; i++)
        {
            scaleskick[i].SetActive(true);
        }
        if (poskick < 4)
        {
            costkick.text = ((poskick + 1) * 100 * costmultiplier) + " xp";
        }
        else
        {
            costkick.text = "FULL";
        }
        updatedamages();
    }

    private void refreshdforehead()
    {
        posforehead = PlayerPrefs.GetInt("forehead", 0);
        for (int i = 0; i < posforehead && i < 2; i++)
        {
            scalesforehead[i].SetActive(true);
        }
        if (posforehead < 2)
        {
            costforehead.text = ((posforehead + 1) * 100 * costmultiplier) + " xp";
        }
        else
        {
            costforehead.text = "FULL";
        }
        updatedamages();
    }

    private void refreshdsleepdart()
    {
        possleepdart = PlayerPrefs.GetInt("sleepdart", 0);
        for (int i = 0; i < possleepdart && i < 2; i++)
        {
            scalessleepdart[i].SetActive(true);
        }
        if (possleepdart < 2)
        {
            costsleepdart.text = ((possleepdart + 1) * 100 * costmultiplierweapons) + " xp";
        }
        else
        {
            costsleepdart.text = "FULL";
        }
        updatedamages();
    }

    private void refreshdshockwave()
    {
        posshockwave = PlayerPrefs.GetInt("shockwave", 0);
        for (int i = 0; i < posshockwave && i < 2; i++)
        {
            scalesshockwave[i].SetActive(true);
        }
        if (posshockwave < 2)
        {
            costshockwave.text = ((posshockwave + 1) * 100 * costmultiplierweapons) + " xp";
        }
        else
        {
            costshockwave.text = "FULL";
        }
        updatedamages();
    }

    private void refreshrforearm()
    {
        posforearm = PlayerPrefs.GetInt("forearm", 0);
        for (int i = 0; i < posforearm && i < 4; i++)
        {
            scalesforearm[i].SetActive(true);
        }
        if (posforearm < 4)
        {
            // Health items reuse the formula with costmultiplierhealth and do not touch the damage
            // totals.
            costforearm.text = ((posforearm + 1) * 100 * costmultiplierhealth) + " xp";
        }
        else
        {
            costforearm.text = "FULL";
        }
    }

    private void refreshrcalf()
    {
        poscalf = PlayerPrefs.GetInt("calf", 0);
        for (int i = 0; i < poscalf && i < 4; i++)
        {
            scalescalf[i].SetActive(true);
        }
        if (poscalf < 4)
        {
            costcalf.text = ((poscalf + 1) * 100 * costmultiplierhealth) + " xp";
        }
        else
        {
            costcalf.text = "FULL";
        }
    }

    private void refreshrarmour()
    {
        posarmour = PlayerPrefs.GetInt("armour", 0);
        for (int i = 0; i < posarmour && i < 4; i++)
        {
            scalesarmour[i].SetActive(true);
        }
        if (posarmour < 4)
        {
            costarmour.text = ((posarmour + 1) * 100 * costmultiplierhealth) + " xp";
        }
        else
        {
            costarmour.text = "FULL";
        }
    }

    private void refreshcolor()
    {
        // The default of 1 means red. Values 0 and 1 pick black and red, and anything else falls
        // to green for the textures, although the highlight index must still be below 3.
        color = PlayerPrefs.GetInt("color", 1);
        resetcolor();
        colorselections[color].SetActive(true);
        if (color == 0)
        {
            black();
        }
        else if (color == 1)
        {
            red();
        }
        else
        {
            green();
        }
    }

    private void resetcolor()
    {
        for (int i = 0; i < 3; i++)
        {
            colorselections[i].SetActive(false);
        }
    }

    private void updatelife(int n)
    {
        print("adding " + n);
        // Reads, adds and writes back in one step, starting from a base life of 100 when nothing
        // is saved.
        PlayerPrefs.SetInt("life", PlayerPrefs.GetInt("life", 100) + n);
        updatelifeadded();
    }

    private void updatelifeadded()
    {
        // Shows only the bonus above the base of 100. Example: a saved life of 160 gives "60/300".
        lifeadded.text = (PlayerPrefs.GetInt("life", 100) - 100) + "/300";
    }

    private void refreshbelt()
    {
        // The default of 1 means the belt is worn and its highlight is on. Any other value hides
        // both.
        belt = PlayerPrefs.GetInt("belt", 1);
        if (belt == 1)
        {
            beltselection.SetActive(true);
            herobelt.SetActive(true);
        }
        else
        {
            beltselection.SetActive(false);
            herobelt.SetActive(false);
        }
    }

    public void togglebelt()
    {
        ClickSound.Play();
        belt = PlayerPrefs.GetInt("belt", 1);
        // Only 1 counts as on, so any other saved value toggles to 1.
        if (belt == 1)
        {
            PlayerPrefs.SetInt("belt", 0);
        }
        else
        {
            PlayerPrefs.SetInt("belt", 1);
        }
        refreshbelt();
    }

    public void home()
    {
        // Reports the final totals on leaving the screen, with the same defaults as shown on
        // screen: life 100, colour 1 and horn 1.
        SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CArmoury", "exit", "power"+damage);
        SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CArmoury", "exit", "health"+PlayerPrefs.GetInt("life",100));
        SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CArmoury", "exit", "color"+PlayerPrefs.GetInt("color", 1));
        SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CArmoury", "exit", "horn"+PlayerPrefs.GetInt("horn", 1));
        // Loads the scene named "0".
        Application.LoadLevel("0");
    }

    private void updatedamages()
    {
        // A punch level n above 0 gives 2n damage, up to 8 at level 4. Level 0 gives 1. Kick
        // follows the same rule.
        if (PlayerPrefs.GetInt("punch", 0) != 0)
        {
            States.fistdamage = PlayerPrefs.GetInt("punch", 0) * 2;
        }
        else
        {
            States.fistdamage = 1;
        }
        if (PlayerPrefs.GetInt("kick", 0) != 0)
        {
            States.kickdamage = PlayerPrefs.GetInt("kick", 0) * 2;
        }
        else
        {
            States.kickdamage = 1;
        }
        // Forehead levels 0, 1 and 2 give 5, 10 and 15. Any other saved value leaves the previous
        // States value in place. Sleepdart and shockwave use the same table.
        if (PlayerPrefs.GetInt("forehead",0) == 1)
        {
            States.foreheaddamage = 10;
        }
        else if (PlayerPrefs.GetInt("forehead", 0) == 2)
        {
            States.foreheaddamage = 15;
        }
        else if (PlayerPrefs.GetInt("forehead", 0) == 0)
        {
            States.foreheaddamage = 5;
        }

        if (PlayerPrefs.GetInt("sleepdart", 0) == 1)
        {
            States.dartdamage = 10;
        }
        else if (PlayerPrefs.GetInt("sleepdart", 0) == 2)
        {
            States.dartdamage = 15;
        }
        else if (PlayerPrefs.GetInt("sleepdart", 0) == 0)
        {
            States.dartdamage = 5;
        }
        if (PlayerPrefs.GetInt("shockwave", 0) == 1)
        {
            States.wavedamage = 10;
        }
        else if (PlayerPrefs.GetInt("shockwave", 0) == 2)
        {
            States.wavedamage = 15;
        }
        else if (PlayerPrefs.GetInt("shockwave", 0) == 0)
        {
            States.wavedamage = 5;
        }
        // Only fist, kick and forehead are summed; dart and wave damage are stored in States but
        // not counted here. With no upgrades the total is 1 + 1 + 5 = 7, and fully upgraded it is
        // 8 + 8 + 15 = 31, which is the maximum shown in the label.
        damage = States.fistdamage + States.kickdamage + States.foreheaddamage;
        damagetext.text = damage + "/31";
    }
}
