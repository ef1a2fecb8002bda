/// <summary>
/// The player's account, currencies, bag and pets. SavedData.Reset gives the defaults.
/// </summary>
public class UserStat : StatBlock
{
    public string key;
    /// <summary>
    /// A stored language wins over the system language. With none stored, the system language
    /// decides, and an unknown one gives USA.
    /// </summary>
    public TEXT_NATION language;
    public bool is_first_lobby;
    public bool is_google_login;
    /// <summary>
    /// On load, this picks SavedData._cur_selected_hero: FIGHTER gives hero block 1 and ASSASSIN
    /// gives hero block 2.
    /// </summary>
    public HERO_TYPE selected_hero_type;

    /// <summary>
    /// Defaults are 100 spirit and 10 hearts.
    /// </summary>
    public int spirit_count;
    public int user_index;
    public string user_id;
    public string nick_name;
    public string guest_id;
    public int version;
    public int crown;
    public int heart;

    public int fire_elemental;
    public int wind_elemental;
    public int earth_elemental;
    public int water_elemental;
    public int consume_spirit;
    public int consume_exp;
    public int consume_grinder;
    public int consume_refine_kit;

    public int pet_1_level;
    public int pet_2_level;
    public int pet_3_level;
    public int pet_4_level;
    public ITEM_TYPE cur_equipped_pet;

    public string mail;
    public int ABC_count;
    public int ABC_win;
    public bool is_auto_control;
    /// <summary>
    /// Round index reached in infinite mode. It is shown one higher, and resurrection continues
    /// from it.
    /// </summary>
    public int infinite_index;
}
