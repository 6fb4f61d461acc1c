/*
 * One rank: name, icon, cost, clamped experience, level, rewards, and an OnUpdate action that
 * callers can assign.
 */
using System;
using UnityEngine;

namespace CyreLor
{
    public interface IRank 
    {
        Action OnUpdate { get; set; }
        string Name { get; }
        Sprite IconSprite { get; }
        double Cost { get; }
        Clamper Expa { get; set; }
        long Level { get; set; }
        ReferencePrices Rewards { get; }
        string Icon { get; }
    }
}
