using System;
using UnityEngine;

namespace DevelopeCommon
{
    /// <summary>
    /// Hierarchy and NGUI helpers shared by the screens.
    /// </summary>
    public static class DevCommon
    {
        public static Transform GetChild(Transform tm, string path)
        {
            return tm.Find(path);
        }

        /// <summary>
        /// The first descendant with exactly that name, depth first, or null.
        /// </summary>
        public static Transform FindHierachyTmByNameEquals(Transform tm, string name)
        {
            for (int i = 0; i < tm.childCount; i++)
            {
                Transform child = tm.GetChild(i);
                if (child.name.Equals(name))
                    return child;

                Transform found = FindHierachyTmByNameEquals(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static void ChangeNguiButtonSprite(UIButton btn, string sprite_name)
        {
            btn.normalSprite = sprite_name;
        }

        public static void TweenPlay(Transform tm, bool forward)
        {
            foreach (UITweener tween in tm.GetComponents<UITweener>())
                tween.Play(forward);
        }

        public static void TweenStop(Transform tm)
        {
            foreach (UITweener tween in tm.GetComponents<UITweener>())
                tween.enabled = false;
        }
    }

    /// <summary>
    /// A call waiting in DelayFunCallScale: the function and the scaled seconds left before it runs.
    /// </summary>
    public class DelayParam
    {
        public Action<DelayParam> func;
        public float time;
    }
}
