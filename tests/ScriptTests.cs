/*
 * Checks three UI scripts against hand-built GameObject hierarchies: the hero stat button, the
 * hero skill button and the JSON dumper. Each test reads component state, or the shared Log text,
 * after calling the script.
 */
using UnityEngine;
using Xunit;

public class ScriptTests : GameTest
{
    /// <summary>
    /// Creates a named GameObject under parent, so tests can rebuild the child paths the scripts
    /// look up, such as bg/arrow.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    // Hero screen buttons.
    [Fact]
    public void Stat_button_shows_and_tweens_its_arrow_only_while_enabled()
    {
        GameObject btn = new GameObject("btn_stat");
        UIButton button = btn.AddComponent<UIButton>();
        // The sprite and tweener both sit on bg/arrow, so one object carries both checks.
        GameObject arrow = Child(Child(btn, "bg"), "arrow");
        UISprite sprite = arrow.AddComponent<UISprite>();
        UITweener tween = arrow.AddComponent<UITweener>();
        Menu_Hero_Stat_Btn stat_btn = new Menu_Hero_Stat_Btn(btn.transform);

        // Disabling first shows the sprite and tween end up off; enabling must then turn both back
        // on and set the gold arrow sprite.
        stat_btn.EnableBtn(false);
        Assert.False(button.isEnabled);
        Assert.False(sprite.enabled);
        Assert.False(tween.enabled);

        stat_btn.EnableBtn(true);
        Assert.True(button.isEnabled);
        Assert.True(sprite.enabled);
        Assert.Equal("arrow_gold", sprite.spriteName);
        Assert.True(tween.enabled);
    }

    [Fact]
    public void Skill_button_shows_its_halo_while_selected_and_changes_its_sprite()
    {
        GameObject btn = new GameObject("btn_skill");
        UIButton button = btn.AddComponent<UIButton>();
        Child(btn, "icon").AddComponent<UISprite>();
        // Two halos exist, one under frame and one directly under the button; only the frame one
        // is asserted, so the test pins which halo Select toggles.
        UISprite halo = Child(Child(btn, "frame"), "halo").AddComponent<UISprite>();
        Child(btn, "halo").AddComponent<UISprite>();
        Menu_Hero_SkillBtn skill_btn = new Menu_Hero_SkillBtn(btn.transform);

        skill_btn.Select(false);
        Assert.False(halo.enabled);
        skill_btn.Select(true);
        Assert.True(halo.enabled);

        // The new name is expected on the UIButton's normalSprite, not on the icon sprite.
        skill_btn.ChangeNguiButtonSprite("skill_f_2");
        Assert.Equal("skill_f_2", button.normalSprite);
    }

    // The JSON dump.
    [Fact]
    public void JsonTest_dumps_the_tree_depth_first_with_keys_before_their_values()
    {
        GameObject go = new GameObject("json_test");
        JsonTest json_test = go.AddComponent<JsonTest>();
        // A nested object, an array, a number, a boolean and a null cover each value kind; the
        // boolean is expected as True and the null as NULL.
        json_test.json_data = new TextAsset("{\"sheet\":{\"rows\":[{\"a\":\"x\"},{\"b\":\"y\"}]},\"n\":2,\"ok\":true,\"none\":null}");

        // SendMessage calls Start by name, as Unity would on the first frame.
        go.SendMessage("Start");

        // Log is trimmed and split on newlines, so every key and value must be written on its own
        // line in document order.
        Assert.Equal(new[] { "sheet", "rows", "a", "x", "b", "y", "n", "2", "ok", "True", "none", "NULL" },
            Log.TrimEnd().Split('\n'));
    }
}
