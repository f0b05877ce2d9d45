using UnityEngine;

/// <summary>
/// Static fields outlive this component and scene loads, so every States instance shares one set of
/// values.
/// </summary>
public class States : MonoBehaviour {

    public static int level;
    public static bool blocking;
    public static bool counterattackable;
    public static int attackerindex;
    public static int opponentcount;
    public static bool attacking;
    public static bool darting;
    public static bool wave;
    public static bool playing;
    public static bool heavy;
    public static int ltl;
    public static int trys;
    public static int dartdamage;
    public static int wavedamage;
    public static int fistdamage;
    public static int kickdamage;
    public static int foreheaddamage;
    public static bool showingtutorial;
    public static bool heavyweaponarmed;
    public static int hostagecount;
    public static int killcount;
    public static int blockunits;
    public static bool adshown;
    public static int adcount;

    /// <summary>
    /// A level starts here: only these fields are reset and play begins; all other statics keep
    /// whatever they held before, starting at zero or false.
    /// </summary>
    void Start () // Use this for initialization
    {
        trys = 0;
        level = 1;
        attackerindex = 0;
        dartdamage = 15;
        wavedamage = 15;
        fistdamage = 1;
        kickdamage = 1;
        foreheaddamage = 5;
        killcount = 0;
        playing = true;
    }
	
   
}
