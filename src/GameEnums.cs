/// <summary>
/// The game's enums, with the members these scripts use. ITEM_TYPE names must match the reward
/// keys that UnityAds parses with Enum.Parse.
/// </summary>
public enum TEXT_NATION
{
    NONE,
    KOREA,
    CHINA,
    TAIWAN,
    THAILAND,
    USA,
    SPAIN,
    JAPAN,
}

public enum HERO_TYPE
{
    FIGHTER,
    ASSASSIN,
}

public enum ITEM_TYPE
{
    CROWN,
    SPIRIT,
    HEART,
    ELEMENTAL_FIRE,
    ELEMENTAL_WIND,
    ELEMENTAL_EARTH,
    ELEMENTAL_WATER,
    CONSUME_SPIRIT,
    CONSUME_EXP,
    CONSUME_GRINDER,
    CONSUME_REFINE_KIT,
    PET_1,
    PET_2,
    PET_3,
    PET_4,
}

public enum MISSION_TYPE
{
    NONE,
    ELEMENTAL_GET,
}

public enum GAME_MODE
{
    STAGE,
    INFINITE,
}

public enum GAME_EVENT
{
    REFRESH_UI_ALL,
}

public enum HERO_STATE
{
    MOVE,
}

public enum DIR
{
    CENTER,
    RIGHT,
}

public enum SKILL_BTN_TYPE
{
    SKILL_1,
    SKILL_2,
    SKILL_3,
    SKILL_4,
}

public enum SlotBoxKind
{
    bronze_box,
    silver_box,
    gold_box,
}
