/// <summary>
/// Groups the string identifiers for Google Play Games achievements and the high-score leaderboard
/// as constants on a static class: fifteen achievements and one leaderboard. Because they are
/// const, each value is substituted into the reading code at compile time, so separately compiled
/// callers keep the old string until they are rebuilt. The class holds no state and cannot be
/// instantiated.
/// </summary>
public static class WHGPS
{
    public const string achievement_teenager_wolf = "YOUR_ACHIEVEMENT_ID_TEENAGER_WOLF";
    public const string achievement_great_predator = "YOUR_ACHIEVEMENT_ID_GREAT_PREDATOR";
    public const string achievement_small_pedrator = "YOUR_ACHIEVEMENT_ID_SMALL_PREDATOR";
    public const string achievement_alpha_wolf = "YOUR_ACHIEVEMENT_ID_ALPHA_WOLF";
    public const string leaderboard_highscore = "YOUR_LEADERBOARD_ID_HIGHSCORE";
    public const string achievement_you_can_buy_a_mansion_full_of_sheep = "YOUR_ACHIEVEMENT_ID_MANSION_FULL_OF_SHEEP";
    public const string achievement_hungry_puppy = "YOUR_ACHIEVEMENT_ID_HUNGRY_PUPPY";
    public const string achievement_great_you_can_buy_a_flok_of_sheep = "YOUR_ACHIEVEMENT_ID_FLOCK_OF_SHEEP";
    public const string achievement_wolf_cub = "YOUR_ACHIEVEMENT_ID_WOLF_CUB";
    public const string achievement_adult_wolf = "YOUR_ACHIEVEMENT_ID_ADULT_WOLF";
    public const string achievement_you_can_not_buy_even_a_sheep = "YOUR_ACHIEVEMENT_ID_NOT_EVEN_A_SHEEP";
    public const string achievement_insane = "YOUR_ACHIEVEMENT_ID_INSANE";
    public const string achievement_wild_hunger = "YOUR_ACHIEVEMENT_ID_WILD_HUNGER";
    public const string achievement_login = "YOUR_ACHIEVEMENT_ID_LOGIN";
    public const string achievement_medium_predator = "YOUR_ACHIEVEMENT_ID_MEDIUM_PREDATOR";
    public const string achievement_hey_you_can_buy_two_sheep = "YOUR_ACHIEVEMENT_ID_TWO_SHEEP";

}
