using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Texts in the chosen language, and the hero's auto control.
/// </summary>
public static class HelperClass
{
    /// <summary>
    /// The text table: key, then TEXT_NATION name, then text. Loaded on first use.
    /// </summary>
    static Dictionary<string, Dictionary<string, string>> _texts;

    public static string GetText(string key)
    {
        if (_texts == null)
            _texts = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(Resources.Load<TextAsset>("text").text);

        return _texts[key][MainGame.Inst.text_nation.ToString()];
    }

    public static string GetText(ENUM_TEXT id)
    {
        return GetText(id.ToString());
    }

    public static void SetAutoController(bool is_auto)
    {
        MainGame.Inst.HeroMain.SetAutoControl(is_auto);
    }
}
