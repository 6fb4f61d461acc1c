// Stands in for the PlayFab SDK's client API: each call goes to the in-process title server
// (PlayFabServer) and is answered on a later frame (EngineHost.Tick), through the success or the
// error callback. Calls other than login need a logged-in player.
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
    public static class PlayFabClientAPI
    {
        private static string playFabId;
        private static int frame;
        private static List<(int frame, Action answer)> pending = new List<(int, Action)>();

        static PlayFabClientAPI()
        {
            EngineHost.Tick += Tick;
            EngineHost.OnReset += () => { pending.Clear(); playFabId = null; };
        }

        private static void Tick(float deltaTime)
        {
            var due = pending.FindAll(p => p.frame < frame);
            pending.RemoveAll(p => p.frame < frame);
            frame++;
            foreach (var p in due) p.answer();
        }

        private static void Call<T>(object request, Action<T> success, Action<PlayFabError> failure, Func<PlayFabServer.State, T> call, bool login = false)
            where T : PlayFabResultCommon
        {
            // Nothing goes over the network. The answer is queued and runs on the first Tick after
            // this frame, against the local title server. The SDK instead posts to PlayFab's web
            // API and answers when the HTTP call returns.
            pending.Add((frame, () =>
            {
                T result;
                try
                {
                    // When a call other than login is made before logging in, the SDK throws at
                    // once. Here the NotLoggedIn error reaches the error callback instead, when
                    // the queued answer runs.
                    if (!login && playFabId == null) throw new PlayFabException("NotLoggedIn", "no player has logged in");
                    result = PlayFabServer.Call(call);
                }
                catch (PlayFabException e)
                {
                    Debug.LogFormat("PlayFab {0}: {1} {2}", request.GetType().Name, e.Error, e.Message);
                    failure?.Invoke(new PlayFabError { Error = e.Error, ErrorMessage = e.Message });
                    return;
                }
                Debug.LogFormat("PlayFab {0}: {1}", request.GetType().Name, Describe(request));
                result.Request = request;
                success?.Invoke(result);
            }));
        }

        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull };

        private static string Describe(object request) =>
            request is UpdateUserDataRequest data ? string.Join(",", data.Data.Keys)
            : request is UpdatePlayerStatisticsRequest stats ? string.Join(",", stats.Statistics.ConvertAll(x => x.StatisticName + "=" + x.Value))
            : JsonSerializer.Serialize(request, request.GetType(), options);

        private static void Login(object request, string loginId, bool? create, Action<LoginResult> success, Action<PlayFabError> failure) =>
            Call(request, success, failure, s =>
            {
                var result = PlayFabServer.Login(s, loginId, create == true);
                playFabId = result.PlayFabId;
                return result;
            }, true);

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> success, Action<PlayFabError> failure) =>
            Login(request, "custom:" + request.CustomId, request.CreateAccount, success, failure);

        public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> success, Action<PlayFabError> failure) =>
            Login(request, "android:" + request.AndroidDeviceId, request.CreateAccount, success, failure);

        public static void LoginWithIOSDeviceID(LoginWithIOSDeviceIDRequest request, Action<LoginResult> success, Action<PlayFabError> failure) =>
            Login(request, "ios:" + request.DeviceId, request.CreateAccount, success, failure);

        public static void GetAccountInfo(GetAccountInfoRequest request, Action<GetAccountInfoResult> success, Action<PlayFabError> failure) =>
            Call(request, success, failure, s =>
            {
                var id = request.PlayFabId ?? playFabId;
                return new GetAccountInfoResult { AccountInfo = new UserAccountInfo { TitleInfo = new UserTitleInfo { DisplayName = PlayFabServer.Get(s, id).DisplayName } } };
            });

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> success, Action<PlayFabError> failure) =>
            Call(request, success, failure, s => new UpdateUserTitleDisplayNameResult { DisplayName = PlayFabServer.SetDisplayName(s, playFabId, request.DisplayName) });

        public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> success, Action<PlayFabError> failure) =>
            Call(request, success, failure, s =>
            {
                var data = new Dictionary<string, UserDataRecord>();
                foreach (var pair in PlayFabServer.Get(s, playFabId).Data)
                    if (request.Keys == null || request.Keys.Contains(pair.Key)) data[pair.Key] = pair.Value;
                return new GetUserDataResult { Data = data };
            });

        public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> success, Action<PlayFabError> failure) =>
            Call(request, success, failure, s =>
            {
                var data = PlayFabServer.Get(s, playFabId).Data;
                foreach (var pair in request.Data)
                    if (pair.Value == null) data.Remove(pair.Key);
                    else data[pair.Key] = new UserDataRecord { Value = pair.Value };
                return new UpdateUserDataResult();
            });

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> success, Action<PlayFabError> failure) =>
            Call(request, success, failure, s =>
            {
                PlayFabServer.UpdateStatistics(s, playFabId, request.Statistics);
                return new UpdatePlayerStatisticsResult();
            });

        public static void GetLeaderboardAroundPlayer(GetLeaderboardAroundPlayerRequest request, Action<GetLeaderboardAroundPlayerResult> success, Action<PlayFabError> failure) =>
            Call(request, success, failure, s => PlayFabServer.Leaderboard(s, playFabId, request));
    }
}
