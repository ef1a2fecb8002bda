/*
 * Runs each queued function once, after its seconds, reduced by Time.deltaTime on every Update,
 * reach zero or less; Awake sets Inst for callers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DevelopeCommon
{
    /// <summary>
    /// Calls a function once, after that many seconds of scaled game time, counted in Update.
    /// </summary>
    public class DelayFunCallScale : MonoBehaviour
    {
        public static DelayFunCallScale Inst;

        readonly List<DelayParam> _waiting = new List<DelayParam>();

        void Awake()
        {
            Inst = this;
        }

        public void CallBack(Action<DelayParam> func, float time)
        {
            _waiting.Add(new DelayParam { func = func, time = time });
        }

        void Update()
        {
            // A copy is walked so that removing entries, or a callback queuing another, leaves the
            // loop intact.
            foreach (DelayParam param in _waiting.ToArray())
            {
                param.time -= Time.deltaTime;
                // Example: 1.0 seconds with frames of 0.25 fires on the fourth Update, at exactly
                // zero.
                if (param.time <= 0f)
                {
                    _waiting.Remove(param);
                    param.func(param);
                }
            }
        }
    }
}
