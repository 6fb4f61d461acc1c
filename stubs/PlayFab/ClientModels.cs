// Stands in for the PlayFab SDK's client models (PlayFab.ClientModels): the requests and results
// that src/PlayFabAPI.cs sends and reads, answered by the in-process title server (PlayFabServer).
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class PlayFabResultCommon { public object Request; public override string ToString() => GetType().Name; }

    public class LoginWithCustomIDRequest { public string CustomId; public bool? CreateAccount; }
    public class LoginWithAndroidDeviceIDRequest { public string AndroidDeviceId; public bool? CreateAccount; }
    public class LoginWithIOSDeviceIDRequest { public string DeviceId; public bool? CreateAccount; }
    /// <summary>
    /// Holds only PlayFabId and NewlyCreated. The SDK's LoginResult also returns a session ticket
    /// and other login data.
    /// </summary>
    public class LoginResult : PlayFabResultCommon { public string PlayFabId; public bool NewlyCreated; }

    public class GetAccountInfoRequest { public string PlayFabId; }
    public class UserTitleInfo { public string DisplayName; }
    public class UserAccountInfo { public UserTitleInfo TitleInfo; }
    public class GetAccountInfoResult : PlayFabResultCommon { public UserAccountInfo AccountInfo; }

    public class UpdateUserTitleDisplayNameRequest { public string DisplayName; }
    public class UpdateUserTitleDisplayNameResult : PlayFabResultCommon { public string DisplayName; }

    public class GetUserDataRequest { public List<string> Keys; }
    /// <summary>
    /// Holds only Value. The SDK's UserDataRecord also carries LastUpdated and Permission.
    /// </summary>
    public class UserDataRecord { public string Value; }
    public class GetUserDataResult : PlayFabResultCommon { public Dictionary<string, UserDataRecord> Data; }
    public class UpdateUserDataRequest { public Dictionary<string, string> Data; }
    public class UpdateUserDataResult : PlayFabResultCommon { }

    public class StatisticUpdate { public string StatisticName; public int Value; }
    public class UpdatePlayerStatisticsRequest { public List<StatisticUpdate> Statistics; }
    public class UpdatePlayerStatisticsResult : PlayFabResultCommon { }

    public class PlayerProfileViewConstraints { public bool ShowDisplayName; public bool ShowStatistics; }
    public class StatisticModel { public string Name; public int Value; }
    public class PlayerProfileModel { public List<StatisticModel> Statistics; }
    public class PlayerLeaderboardEntry { public string PlayFabId; public string DisplayName; public int Position; public int StatValue; public PlayerProfileModel Profile; }
    public class GetLeaderboardAroundPlayerRequest
    {
        public string StatisticName; public int? MaxResultsCount; public int? Version;
        public PlayerProfileViewConstraints ProfileConstraints;
    }
    public class GetLeaderboardAroundPlayerResult : PlayFabResultCommon
    {
        public List<PlayerLeaderboardEntry> Leaderboard; public int Version; public DateTime? NextReset;
    }
}
