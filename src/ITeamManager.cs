/*
 * Static team manager: teams in battle, players, a colour per team number, and score, defeat and
 * victory calls per team.
 */
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Interface to team manager
    /// </summary>
    public interface ITeamManager : IStatic
    {
        Team[] TeamsInBattle { get; }
        Player[] Players { get; }

        Color GetColor(int team);
        void AddScore(int team);
        void Defeat(int team);
        void Victory(int team);
    }
}
