/*
 * Builds a table of default settings when the object wakes, then calls a fetch step. SetDefaults
 * runs before FetchDataAsync in Awake. Every value is stored as a string, including numbers and
 * booleans, and several entries are comma-separated lists. The dictionary is a local of
 * SetDefaults and is not returned or stored in a field.
 */
using System.Collections.Generic;
using UnityEngine;

public class FirebaseManager : MonoBehaviour
{
    private void Awake()
    {
        SetDefaults();
        FetchDataAsync();
    }

    private static void SetDefaults()
    {
        // The "speed" entry holds the same text that GameManager.ParseSpeeds parses into its speed
        // list.
        var defaults = new Dictionary<string, object>
        {
            {"active_levels", "700,701,702,705,703,704,706,708,707,709,712,710,715,716,717,711,718,719,720,713,721,722,723,714,726,727,729,724,725,728,730,731,732,733,734,735,737,736,738,739,740"},
            {"speed", "100,150,160,170,180"},
            {"initial_noad", "0"},
            {"app_version", "1.1.0"},
            {"modify_version", "1.1.0"},
            {"chosen_theme_set", "01"},
            {"interstitial_cooldown", "30"},
            {"ad_interval_change", "0"},
            {"touch_sensitivity", "100"},
            {"success_rate_info_shown", "false"},
            {"end_game_shown", "false"},
            {"no_thanks_delay", "2"},
            {"submit_level_data", "false"},
            {"laser_can_destroy", "false"},
            {"laser_active", "true"},
            {"laser_type", "1"},
            {"wall_active", "true"},
            {"hole_active", "true"},
            {"player_out_of_platform", "false"},
            {"background_stars_active", "false"},
        };

        // Each theme_NN entry is four comma-separated hex colour codes. Dictionary.Add throws
        // ArgumentException on a duplicate key, so each added key must be absent from the
        // initializer and from earlier Add calls.
        defaults.Add("theme_00", "#FFFFFF,#E6D20C,#232323,#522288");
        defaults.Add("theme_01", "#FFFFFF,#FFCE00,#92F0FF,#527FFF");
        defaults.Add("theme_02", "#FFFFFF,#EFE922,#380589,#DA0037");
        defaults.Add("theme_03", "#FFFFFF,#15D328,#FF00E1,#232323");
        defaults.Add("theme_04", "#FFFFFF,#FF65DF,#BBE333,#35393C");
        defaults.Add("theme_05", "#FFFFFF,#2618F2,#F49000,#FFD833");
        defaults.Add("theme_06", "#FFFFFF,#EFE922,#1F47CC,#150366");
        defaults.Add("theme_07", "#FFFFFF,#D80055,#4F0058,#EACFED");
        defaults.Add("theme_08", "#FFFFFF,#5920F6,#DC335E,#232323");
        defaults.Add("theme_09", "#FFFFFF,#D52300,#522288,#232323");
        defaults.Add("theme_10", "#FFFFFF,#EEE10C,#BB1CAB,#313131");
        defaults.Add("theme_11", "#FFFFFF,#F3342C,#FA6921,#232323");
        defaults.Add("theme_12", "#FFFFFF,#E6D20C,#232323,#522288");
        defaults.Add("theme_13", "#FFFFFF,#FF7300,#1F47CC,#3DB0FF");
        defaults.Add("theme_14", "#FFFFFF,#E50607,#2A2D34,#FFE533");
        defaults.Add("theme_15", "#FFFFFF,#C70027,#9DD9D2,#FEEECD");
        defaults.Add("theme_16", "#FFFFFF,#E51500,#3ED2FF,#232323");
        defaults.Add("theme_17", "#FFFFFF,#F9D500,#1C1C1C,#ED4B0C");
        defaults.Add("theme_18", "#FFFFFF,#232323,#FFE533,#E50607");
        // The theme set lists theme numbers as two-digit strings, 01 to 18, matching the theme_NN
        // key suffixes. theme_00 is not in this list.
        defaults.Add("theme_set_01", "01,02,03,04,05,06,07,08,09,10,11,12,13,14,15,16,17,18");
    }

    private static void FetchDataAsync()
    {
    }
}
