// Stand-in for the phone's full-screen ad, which the ad networks show on: a shown ad closes on a later
// frame, watched to its end, unless the user closes the next one before its end (the player's `ads skip`).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class AdScreen
    {
        static bool skipNext;
        static readonly List<(int frame, bool watched, Action<bool> closed)> playing = new List<(int, bool, Action<bool>)>();

        static AdScreen()
        {
            EngineHost.Tick += _ =>
            {
                var closing = playing.FindAll(p => p.frame < Time.frameCount);
                playing.RemoveAll(p => p.frame < Time.frameCount);
                foreach (var p in closing) p.closed(p.watched);
            };
            EngineHost.OnReset += () => { playing.Clear(); skipNext = false; };
        }

        // The user will close the next ad before its end.
        public static void SkipNext() => skipNext = true;

        // Plays an ad; closed hears on a later frame whether it was watched to its end.
        internal static void Show(Action<bool> closed)
        {
            playing.Add((Time.frameCount, !skipNext, closed));
            skipNext = false;
        }
    }
}
