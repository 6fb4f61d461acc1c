// Stands in for the PlayFab title server: accounts by device/custom id, display names, user data,
// player statistics with versions that reset on a period, and leaderboards around a player. Its
// state lives in a JSON file under the save folder (Application.persistentDataPath), read and
// written on every call, so runs on the same folder follow each other.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
    public class PlayFabException : Exception
    {
        public PlayFabException(string error, string message) : base(message) { Error = error; }
        public string Error;
    }

    public static class PlayFabServer
    {
        public class Player
        {
            public string DisplayName;
            public Dictionary<string, UserDataRecord> Data = new Dictionary<string, UserDataRecord>();
            // statistic name -> version -> value
            public Dictionary<string, Dictionary<int, int>> Statistics = new Dictionary<string, Dictionary<int, int>>();
        }

        public class Statistic { public int Version; public DateTime NextReset; }

        public class State
        {
            public double ResetDays = 7;
            public Dictionary<string, string> Logins = new Dictionary<string, string>();
            public Dictionary<string, Player> Players = new Dictionary<string, Player>();
            public Dictionary<string, Statistic> Statistics = new Dictionary<string, Statistic>();
        }

        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

        public static string FilePath => Path.Combine(Application.persistentDataPath ?? ".", "playfab_server.json");

        /// <summary>Runs one call on the stored state and writes it back.</summary>
        public static T Call<T>(Func<State, T> call)
        {
            var state = File.Exists(FilePath) ? JsonSerializer.Deserialize<State>(File.ReadAllText(FilePath), options) : new State();
            var result = call(state);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(state, options));
            return result;
        }

        public static LoginResult Login(State s, string loginId, bool create)
        {
            bool created = false;
            if (!s.Logins.TryGetValue(loginId, out var id))
            {
                if (!create) throw new PlayFabException("AccountNotFound", "no account for " + loginId);
                id = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant();
                s.Logins[loginId] = id;
                s.Players[id] = new Player();
                created = true;
            }
            return new LoginResult { PlayFabId = id, NewlyCreated = created };
        }

        public static Player Get(State s, string id) =>
            id != null && s.Players.TryGetValue(id, out var p) ? p : throw new PlayFabException("AccountNotFound", "Player not found: " + id);

        public static string SetDisplayName(State s, string id, string name)
        {
            if (name == null || name.Length < 3 || name.Length > 25) throw new PlayFabException("InvalidParams", "a display name has 3 to 25 characters");
            if (s.Players.Any(p => p.Key != id && p.Value.DisplayName == name)) throw new PlayFabException("NameNotAvailable", "another player has that name");
            return Get(s, id).DisplayName = name;
        }

        /// <summary>The statistic's definition, advanced past every reset that has fallen due.</summary>
        public static Statistic Stat(State s, string name)
        {
            // Every statistic gets a version that advances each ResetDays days from its first use.
            // On the service, a statistic resets only when it is given a reset interval, and by
            // default it never does.
            if (!s.Statistics.TryGetValue(name, out var st))
                s.Statistics[name] = st = new Statistic { NextReset = DateTime.UtcNow.AddDays(s.ResetDays) };
            while (DateTime.UtcNow >= st.NextReset)
            {
                st.Version++;
                st.NextReset = st.NextReset.AddDays(s.ResetDays);
            }
            return st;
        }

        public static void UpdateStatistics(State s, string id, List<StatisticUpdate> updates)
        {
            var player = Get(s, id);
            foreach (var u in updates)
            {
                if (!player.Statistics.TryGetValue(u.StatisticName, out var versions))
                    player.Statistics[u.StatisticName] = versions = new Dictionary<int, int>();
                versions[Stat(s, u.StatisticName).Version] = u.Value;
            }
        }

        public static GetLeaderboardAroundPlayerResult Leaderboard(State s, string id, GetLeaderboardAroundPlayerRequest request)
        {
            var st = Stat(s, request.StatisticName);
            int version = request.Version ?? st.Version;
            var rows = s.Players.Where(p => p.Value.Statistics.TryGetValue(request.StatisticName, out var v) && v.ContainsKey(version))
                .OrderByDescending(p => p.Value.Statistics[request.StatisticName][version]).ToList();
            // Defaults to 10 as the service does, but there is no upper bound here, where the
            // service allows at most 100.
            int max = request.MaxResultsCount ?? 10;
            int start = Math.Max(0, Math.Min(rows.FindIndex(p => p.Key == id) - max / 2, rows.Count - max));
            var c = request.ProfileConstraints;
            var board = rows.Select((p, i) => new PlayerLeaderboardEntry
            {
                PlayFabId = p.Key, DisplayName = p.Value.DisplayName, Position = i,
                StatValue = p.Value.Statistics[request.StatisticName][version],
                Profile = c == null ? null : new PlayerProfileModel
                {
                    Statistics = !c.ShowStatistics ? null : p.Value.Statistics
                        .Where(v => v.Value.ContainsKey(Stat(s, v.Key).Version))
                        .Select(v => new StatisticModel { Name = v.Key, Value = v.Value[Stat(s, v.Key).Version] }).ToList()
                }
            }).Skip(start).Take(max).ToList();
            return new GetLeaderboardAroundPlayerResult { Leaderboard = board, Version = version, NextReset = st.NextReset };
        }
    }
}
