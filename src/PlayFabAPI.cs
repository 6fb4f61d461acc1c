/*
 * Keeps the local profile and leaderboards in step with PlayFab. On ProfileLoaded it logs in by
 * device id, and a successful login then requests tops, account info and user data.
 * OnGetUserDataSuccess compares a summary of the server copy with the local one. It either asks
 * the player to choose through the ServerData page or attaches the ReferenceSender list, whose
 * members upload their collections on change or on a timer. Scores go up through SendScoreToTop,
 * throttled per top and optionally split into a power of ten and three digits; FillTop turns
 * leaderboard replies into member rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

namespace CyreLor
{
    public class PlayFabAPI : StaticBehaviour, IServer
    {
        /// <summary>
        /// Minimum seconds between score uploads, checked separately for each top in
        /// SendScoreToTop.
        /// </summary>
        [SerializeField]
        private float timer = 120.0f;
        [SerializeField]
        private List<ReferenceSender> senders = new List<ReferenceSender>();
        /// <summary>
        /// Resource item id read as the hard currency when the local and server profiles are
        /// compared.
        /// </summary>
        [SerializeField]
        private string hardCurrency = "resources.gems";
        [SerializeField]
        private int topResultsCount = 10;
        /// <summary>
        /// When set, each score upload is followed by a fresh leaderboard request for that top.
        /// </summary>
        [SerializeField]
        private bool requestLeaderBoardsAfterSend = false;        

        /// <summary>
        /// Last upload time per top reference id, taken from Time.time. Login and GetTops seed it
        /// with 0, and SendScoreToTop needs the key to exist.
        /// </summary>
        private Dictionary<string, float> lastUpdates = new Dictionary<string, float>();
        /// <summary>
        /// Server user data by key, parsed from JSON in OnGetUserDataSuccess and handed to
        /// Deserealize when the server copy is chosen.
        /// </summary>
        private Dictionary<string, object> profile = new Dictionary<string, object>();
        private Dictionary<string, List<PlayerLeaderboardEntry>> tops = new Dictionary<string, List<PlayerLeaderboardEntry>>();
        
        private string playFabId;
        private string displayName;
        private DataTops dataTops;
        
        private DataString dataLogin;
        private DataString dataId;

        /// <summary>
        /// Set as soon as a login request is issued, so a repeated ProfileLoaded does not log in
        /// again and SaveToServer is allowed to run.
        /// </summary>
        private bool logined = false;

        /// <summary>
        /// Limits the tournament notification to one scheduling per instance.
        /// </summary>
        private bool sheduled;

        public override void Reaction(Message message, params object[] parameters)
        {
            base.Reaction(message, parameters);

            switch (message)
            {
                case Message.ProfileLoaded:
                    // dataTops must be loaded before Login runs, because Login reads its items.
                    dataTops = ExtensionsBase.GetDatas<DataTops>(ReferenceType.Tops);
                    if (!logined)
                    {
                        Login();
                    }
                    break;

                // ServerClick loads the stored server profile over the local one; LocalClick
                // uploads the whole local profile instead.
                case Message.ServerClick: 
                    GetServer();
                    break;

                case Message.LocalClick:
                    UpdateFull();
                    break;
            }
        }

        public override StaticType StaticType => StaticType.Server;

        private void Start()
        {
            ExtensionsBase.AddSubscriber(StaticType.UI, this);
        }

        private void OnLoginChanged()
        {
            // Empty names and names already on record are skipped. displayName is updated before
            // the request, so repeating the same text sends nothing.
            if (ExtensionsBase.IsNullOrEmpty(dataLogin.Value)) return;
            if (displayName == dataLogin.Value) return;
            displayName = dataLogin.Value;

            Debug.LogError("Try set name: " + dataLogin.Value);
            PlayFabClientAPI.UpdateUserTitleDisplayName(new UpdateUserTitleDisplayNameRequest
            {
                DisplayName = dataLogin.Value,
            }, OnSetNameSuccess, OnSetNameFailure);
        }

        private void OnSetNameSuccess(UpdateUserTitleDisplayNameResult result)
        {
            // Keeps whatever name the server accepted.
            displayName = result.DisplayName;
        }

        private void OnSetNameFailure(PlayFabError error)
        {
            Debug.LogError("Here's some debug information:");
            Debug.LogError(error.GenerateErrorReport());
        }

        private void Login()
        {
            // On each branch the device identifier is the account key, and CreateAccount makes a
            // first login open a new account. Other platforms get no request.
            if (Application.isEditor)
            {
                PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest
                {
                    CustomId = SystemInfo.deviceUniqueIdentifier,
                    CreateAccount = true
                }, OnLoginSuccess, OnLoginFailure);
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                PlayFabClientAPI.LoginWithAndroidDeviceID(new LoginWithAndroidDeviceIDRequest
                {
                    AndroidDeviceId = SystemInfo.deviceUniqueIdentifier,
                    CreateAccount = true
                }, OnLoginSuccess, OnLoginFailure);
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                PlayFabClientAPI.LoginWithIOSDeviceID(new LoginWithIOSDeviceIDRequest
                {
                    DeviceId = SystemInfo.deviceUniqueIdentifier,
                    CreateAccount = true
                }, OnLoginSuccess, OnLoginFailure);
            }
            
            // The loop writes zero as the last upload time. With timer 120, the first score for a
            // top goes out once Time.time is at least 120.
            logined = true;
            foreach (var data in dataTops.Items)
            {
                lastUpdates[data.ReferenceId] = 0;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ExtensionsBase.RemoveSubscriber(StaticType.UI, this);
        }

        private void SaveToServer()
        {
            if (!logined) return;
            
            // По-тупому, для каждого DataCollection - делаем ReferenceSender
            // На случай, если появятся объекты болше 1 Мб!
            foreach (var referenceSender in senders)
            {
                referenceSender.Send();
            }
        }

        /// <summary>
        /// Unity calls this both when the app pauses and when it resumes, so either event uploads
        /// every sender's collection.
        /// </summary>
        void OnApplicationPause(bool value)
        {
            SaveToServer();
        }

        void SendAnalytics()
        {
            
        }

        void GetTops()
        {
            // Request SERVER

            foreach (var data in ExtensionsBase.GetRefs<ReferenceTops>(ReferenceType.Tops).Items)
            {
                // Requests the leaderboard of every top reference.
                GetTopRequest(data.Id);
            }

            foreach (DataTop data in dataTops.Items)
            {
                lastUpdates[data.ReferenceId] = 0;
                // Every change to a top item pushes its score, subject to the per-top throttle.
                data.OnChangedItem += () =>
                {
                    SendScoreToTop(data.ReferenceId, data.Score, data.Reference.SplitByPow);
                } ;
            }
        }

        void OnLoginSuccess(LoginResult result)
        {
            Debug.Log("OnLoginSuccess! " + result.PlayFabId);
            // playFabId later marks the player's own row in FillTop.
            playFabId = result.PlayFabId;

            dataId = ExtensionsBase.GetData<DataString>(ReferenceType.Strings, "strings.playerId");
            dataId.Set(playFabId);

            Dictionary<string, object> analyticsLogin = new Dictionary<string, object>();

            // profile_creation is sent only for a newly created account; the login event follows
            // in both cases.
            if (result.NewlyCreated)
            {
                analyticsLogin["success"] = true;
                ExtensionsBase.Instance<IAnalitycs>(StaticType.Analitycs).SendEvent("profile_creation", analyticsLogin);
            }

            analyticsLogin["success"] = true;
            ExtensionsBase.Instance<IAnalitycs>(StaticType.Analitycs).SendEvent("login", analyticsLogin);
            
            // The three requests go out together, without waiting for one another.
            GetTops ();
            GetAccountInfo();
            GetUserData();
        }

        void OnLoginFailure(PlayFabError error)
        {
            Debug.LogWarning("Something went wrong with your first API call.  :(");
            Debug.LogError("Here's some debug information:");
            Debug.LogError(error.GenerateErrorReport());

            Dictionary<string, object> analyticsLogin = new Dictionary<string, object>();
            analyticsLogin["success"] = false;
            ExtensionsBase.Instance<IAnalitycs>(StaticType.Analitycs).SendEvent("login", analyticsLogin);
        }
        
        void GetAccountInfo()
        {
            PlayFabClientAPI.GetAccountInfo(new GetAccountInfoRequest
            {
                PlayFabId = playFabId
            }, OnGetAccountInfoSuccess, OnGetAccountInfoFailure);
        }

        void OnGetAccountInfoSuccess(GetAccountInfoResult result)
        {
            Debug.Log("OnGetAccountInfoSuccess! " + result.AccountInfo.TitleInfo.DisplayName);
            displayName = result.AccountInfo.TitleInfo.DisplayName;

            // Name changes are pushed only after this subscription, which waits until account info
            // has arrived.
            dataLogin = ExtensionsBase.GetData<DataString>(ReferenceType.Strings, "strings.login");
            dataLogin.OnChangedItem += OnLoginChanged;
        }

        void OnGetAccountInfoFailure(PlayFabError error)
        {
            Debug.LogError("Here's some debug information:");
            Debug.LogError(error.GenerateErrorReport());
        }

        void GetUserData()
        {
            var myKeys = new List<string>();
            foreach (var sender in senders)
            {
                // Each sender's id is a user data key, so only those keys are fetched.
                myKeys.Add(sender.Id);
            }

            PlayFabClientAPI.GetUserData(new GetUserDataRequest {
                Keys = myKeys
            }, OnGetUserDataSuccess, OnGetUserDataFailure);
        }

        void OnGetUserDataSuccess(GetUserDataResult result)
        {
            Debug.Log("OnGetUserDataSuccess!");

            // A "strings" key marks that the server holds a saved profile. Without it, the local
            // profile is uploaded whole.
            if (result.Data.ContainsKey("strings"))
            {
                foreach (var resultData in result.Data)
                {
                    // Each value is a JSON string, parsed into the shared profile dictionary.
                    profile[resultData.Key] = JsonHelper.FromJSON(resultData.Value.Value);
                }

                var dataResourcesOnServer = new DataResources();
                dataResourcesOnServer.Load("resources", profile);

                var dataStringsOnServer = new DataStrings();
                dataStringsOnServer.Load("strings", profile);
                var dataOnServer = GetData(dataResourcesOnServer, dataStringsOnServer);

                var tutorials = new DataTutorials();
                tutorials.Load("tutorials", profile);
                
                // The comparison runs only when the server copy has finished the main tutorial;
                // otherwise the senders attach and the local data is kept.
                if (tutorials.GetItem<DataTutorial>("tutorials.main").IsCompleted)
                {
                    var dataResources = ExtensionsBase.GetDatas<DataResources>(ReferenceType.Resources);
                    var dataStrings = ExtensionsBase.GetDatas<DataStrings>(ReferenceType.Strings);
                    var dataLocal = GetData(dataResources, dataStrings);

                    // Any of three differences asks the player to choose: another login, a higher
                    // level on the server, or hard currency that differs by more than 10% of the
                    // local amount. Example: 110 on the server against 100 locally gives 0.1,
                    // which is not above the limit, so senders attach. 120 gives 0.2, and the
                    // choice page is requested.
                    if (dataOnServer["login"].ToString() != dataLocal["login"].ToString()) 
                    {
                        Send(dataOnServer, dataLocal);
                    }
                    else if ((long) dataOnServer["level"] > (long) dataLocal["level"])
                    {
                        Send(dataOnServer, dataLocal);
                    }
                    else
                    {
                        double hardOnServer = (double) dataOnServer["hard"];
                        double hardLocal = (double) dataLocal["hard"];

                        if (Math.Abs(hardOnServer - hardLocal) / hardLocal > 0.1f)
                        {
                            Send(dataOnServer, dataLocal);
                        }
                        else
                        {
                            Attach();
                        }
                    }
                }
                else
                {
                    Attach();
                }
            }
            else
            {
                UpdateFull();
            }
        }

        private void Send(Dictionary<string, object> onServer, Dictionary<string, object> local)
        {
            // Queues a request for the ServerData page with both summaries, going through the
            // events queue rather than calling the UI directly.
            ExtensionsBase.Instance<IEventsQueue>(StaticType.EventsQueue).AddToQueue(StaticType.UI, 
                Message.RequestPage, false, Page.ServerData, onServer, local);
        }
        
        private Dictionary<string, object> GetData(DataResources dataResources, DataStrings dataStrings)
        {
            var result = new Dictionary<string, object>();

            var login = dataStrings.GetItem<DataString>("strings.login").Value;
            result["login"] = login;

            var experience = dataResources.GetItem<DataResource>("resources.experience").Value;
            // Level comes from the rank system's rank for the experience amount, not from a stored
            // field.
            var rank = ExtensionsBase.Instance<IRankSystem>(StaticType.RankSystem).GetRank(experience);
            result["level"] = rank.Level;

            var hard = dataResources.GetItem<DataResource>(hardCurrency).Value;
            result["hard"] = hard;
            
            return result;
        }

        private void Attach()
        {
            // Each Attach subscribes its sender to its collection and starts its save loop.
            for (int i = 0; i < senders.Count; i++)
            {
                senders[i].Attach();
            }
        }

        private void GetLocal()
        {
            UpdateFull();
        }
        
        private void GetServer()
        {
            // The loading page is requested first; Waiter then waits one frame before the profile
            // is replaced.
            ExtensionsBase.Reaction(StaticType.UI, Message.RequestPage, Page.LoadingScreen);
            StartCoroutine(Waiter());
        }

        private IEnumerator Waiter()
        {
            yield return null;
            ExtensionsBase.Instance<IProfileCommon>(StaticType.ProfileCommon).Deserealize(profile);
            Attach();
        }

        private void UpdateFull()
        {
            // The whole profile is sent as one user data update, and the senders attach on
            // success.
            var userData = ExtensionsBase.Instance<IProfileCommon>(StaticType.ProfileCommon).GetJSONValues();
            
            PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest
            {
                Data = userData
            }, OnUpdateUserDataSuccess, OnUpdateUserDataFailure);
        }

        void OnGetUserDataFailure(PlayFabError error)
        {
            Debug.LogError("Here's some debug information:");
            Debug.LogError(error.GenerateErrorReport());
        }

        void OnUpdateUserDataSuccess(UpdateUserDataResult result)
        {
            Debug.Log("OnUpdateUserDataSuccess!");
            Attach();
        }
        
        void OnUpdateUserDataFailure(PlayFabError error)
        {
            Debug.LogError("Here's some debug information:");
            Debug.LogError(error.GenerateErrorReport());
        }

        public void SendScoreToTop(string topId, double value, bool splitByPow)
        {
            // Per-top throttle: a score that arrives within timer seconds of the last upload for
            // that top is dropped, not queued.
            if ((Time.time - lastUpdates[topId]) < timer) return;
            
            lastUpdates[topId] = Time.time;

            // Split scores go up as two statistics: a power of ten and three digits below it.
            // Example: 123456 gives pow 5 and number (int)(1.23456 * 1000) = 1234, and FillTop
            // rebuilds 1234 / 1000 * 10^5 = 123400. Unsplit scores send the value, truncated to
            // int, as the single statistic.
            int pow = splitByPow ? value.GetPow() : (int) value;
            int number = splitByPow ? (int) (value / Math.Pow(10, pow) * 1000) : 1;
            
            Debug.LogWarningFormat("Send top: {0}, value: {1} in pow {2}", topId.FormatString("color:green"), number.ToString().FormatString("color:cyan"), pow);

            
            var userScore = new List<StatisticUpdate>();
            userScore.Add(new StatisticUpdate() {
                StatisticName = topId,
                Value = pow
            });

            if (splitByPow)
            {
                userScore.Add(new StatisticUpdate()
                {
                    StatisticName = topId + "_number",
                    Value = number
                });
            }

                PlayFabClientAPI.UpdatePlayerStatistics(new UpdatePlayerStatisticsRequest
            {
                Statistics = userScore
            },
            OnSetTopSuccess,
            OnSetTopFailure);

            if (requestLeaderBoardsAfterSend)
            {
                GetTopRequest(topId);
            }
        }

        void OnSetTopSuccess(UpdatePlayerStatisticsResult result)
        {
            Debug.Log(result.ToString());

            foreach (DataTop data in dataTops.Items)
            {
                // After any successful upload, every top flagged UpdateOnChange is requested
                // again, not just the one that was sent.
                if (data.Reference.UpdateOnChange)
                {
                    GetTopRequest(data.ReferenceId);
                }
            }
        }

        void OnSetTopFailure(PlayFabError error)
        {
            Debug.LogError("Here's some debug information:");
            Debug.LogError(error.GenerateErrorReport());
        }

        void GetTopRequest(string name)
        {
            // Profiles include statistics so FillTop can find each player's _number statistic;
            // display names fill the nick column.
            var statRequest = new PlayerProfileViewConstraints()
            {
                ShowDisplayName = true,
                ShowStatistics = true
            };

            PlayFabClientAPI.GetLeaderboardAroundPlayer(new GetLeaderboardAroundPlayerRequest()
            {
                StatisticName = name,
                ProfileConstraints = statRequest,
                MaxResultsCount = topResultsCount
            }, OnGetTopSuccess, OnGetTopFailure);
        }

        void OnGetTopSuccess(GetLeaderboardAroundPlayerResult result)
        {
            // The statistic name is read back from the request echoed in the result, which ties
            // the response to its top.
            var name = ((GetLeaderboardAroundPlayerRequest) result.Request).StatisticName;
            tops[name] = result.Leaderboard;

            var dataTop = dataTops.GetItem<DataTop>(name);

            // -1 stands for no recorded version. Any other stored version that differs from the
            // current one means a reset happened, so the player's standing in that old version is
            // fetched with a single-entry request.
            if (dataTop.RewardedVersion != result.Version && dataTop.RewardedVersion != -1)
            {
                PlayFabClientAPI.GetLeaderboardAroundPlayer(new GetLeaderboardAroundPlayerRequest()
                {
                    StatisticName = name,
                    MaxResultsCount = 1,
                    Version = (int) dataTop.RewardedVersion
                }, OnGetTopSuccessLastVersion, OnGetTopFailure);
                Debug.LogError("Next version of top!!!");
            }
            
            // The current version is stored whether or not the old one was fetched, so the check
            // fires once per version change.
            dataTop.RewardedVersion = result.Version;

            if (result.NextReset != null)
            {
                // End is set from the next reset time; the notification delay passed below is Left
                // divided by 60, truncated.
                dataTop.End = ((DateTime) result.NextReset).GetTimestamp();
                
                if (!sheduled && dataTop.Left > 0)
                {
                    ExtensionsBase.Instance<INotifications>(StaticType.NotificationsUnity).Shedule("notifications_tournament",
                        "notifications_tournament_title".Translate(), "notifications_tournament_text".Translate(),  (int) (dataTop.Left / 60));

                    sheduled = true;
                }
            }
            dataTop.Send();
            FillTop (dataTop, result.Leaderboard);
        }

        void OnGetTopSuccessLastVersion(GetLeaderboardAroundPlayerResult result)
        {
            Debug.LogError("My position in last: " + result.Leaderboard[0].Position);
            var name = ((GetLeaderboardAroundPlayerRequest) result.Request).StatisticName;
            
            var dataTop = dataTops.GetItem<DataTop>(name);
            // Positions are zero-based, so position 0 becomes reward place 1.
            dataTop.RewardPlace = result.Leaderboard[0].Position + 1;
            dataTop.Send();
        }

        void OnGetTopFailure(PlayFabError error)
        {
            Debug.LogWarning("Something went wrong with your GetLeaderboardRequest call.  :(");
            Debug.LogError("Here's some debug information:");
            Debug.LogError(error.GenerateErrorReport());
        }

        
        
        void FillTop(DataTop dataTop, List<PlayerLeaderboardEntry> pows)
        {
            var numbers = new Dictionary<string, StatisticModel>();
            // For split tops, each player's _number statistic is gathered from the profile
            // statistics and keyed by player id.
            if (dataTop.Reference.SplitByPow)
            {
                foreach (var pow in pows)
                {
                    foreach (var stat in pow.Profile.Statistics)
                    {
                        if (stat.Name == dataTop.ReferenceId + "_number")
                        {
                            numbers[pow.PlayFabId] = stat;
                            break;
                        }
                    }
                }
            }

            var rows = new List<Dictionary<string, object>>();
            int minPos = int.MaxValue;
            
            foreach (var item in pows)
            {
                var row = new Dictionary<string, object>();
                row["id"] = rows.Count.ToString();
                row["playerId"] = item.PlayFabId;
                row["nick"] = item.DisplayName;
                
                StatisticModel stat = null;
                double number = 0;
                if (dataTop.Reference.SplitByPow)
                {
                    if (numbers.TryGetValue(item.PlayFabId, out stat))
                    {
                        // Rebuilds the score from the two statistics. A player without a _number
                        // statistic keeps a score of 0 and is logged.
                        number = stat.Value / 1000d * Math.Pow(10, item.StatValue);
                    }
                    else
                    {
                        Debug.LogError("Numbers dict does not contain: " + item.PlayFabId);
                    }
                }
                else
                {
                    number = item.StatValue;
                }
                
                row["score"] = number;
                row["isMe"] = item.PlayFabId == playFabId;
                row["referenceId"] = "members.usual";
                row["type"] = (long) ReferenceType.Members;
                row["place"] = (long) item.Position;
                row["referenceId"] = "members.usual";
                row["isDead"] = false;

                if (item.Position < minPos)
                {
                    minPos = item.Position;
                }
                
                rows.Add(row);
            }
            
            // Rows are sorted by score, highest first.
            rows.Sort((one, two) => {
                return two.Extract<double>("score").CompareTo(one.Extract<double>("score"));
            });
            
            for (int i = 0; i < rows.Count; i++)
            {
                // Places are renumbered from the lowest position on the page. Entries at 7, 8 and
                // 9 keep those places but take them in score order, and ids restart from 0.
                rows[i]["place"] = (long) (minPos + i);
                rows[i]["id"] = i.ToString();
            }
            
            var itemsOnTop = new List<object>();
            foreach (var item in rows)
            {
                itemsOnTop.Add(item);
            }

            var data = new Dictionary<string, object>();

            // Members.Load reads the rows from an "items" list.
            data["items"] = itemsOnTop;
            
            if (dataTop == null)
            {
                Debug.LogError("Data top is null!");
            }

            dataTop.Members.Load(data);
            dataTop.Send();
        }
    }

    /// <summary>
    /// Binds one user data key on the server to one local data collection, set up in PlayFabAPI's
    /// inspector list. Attach must run before Send does anything, since Send skips a null
    /// collection.
    /// </summary>
    [Serializable]
    public class ReferenceSender
    {
        [SerializeField]
        private ReferenceType type;
        [SerializeField]
        private string id = "";
        /// <summary>
        /// Seconds between checks of the changed flag in Saver.
        /// </summary>
        [SerializeField]
        private float saveTimer = 10f;

        private DataCollection collection;
        private bool changed;

        public string Id => id;

        public void Attach()
        {
            collection = ExtensionsBase.GetDatas<DataCollection>(type);
            // Purchases upload on every change; other collections only mark themselves changed and
            // wait for Saver.
            if (type == ReferenceType.Purchases)
            {
                collection.OnChangedCollection += Send;
            }
            else
            {
                collection.OnChangedCollection += SetChanged;
            }

            // ReferenceSender is not a MonoBehaviour, so its save loop runs through the shared
            // coroutines service.
            ExtensionsBase.Instance<ICoroutines>(StaticType.Coroutines).StartStaticCoroutine(this, Saver());
        }

        private void SetChanged()
        {
            changed = true;
        }

        public void Send()
        {
            OnChangeCollection(id, collection);
        }

        private void OnChangeCollection(string id, DataCollection collection)
        {
            if (collection == null) return;

            var userData = new Dictionary<string, string>();
            // The entire collection is serialized under its key, whichever part changed.
            userData[id] = JsonHelper.ToJSON(collection.Serialize());

            PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest
            {
                Data = userData
            }, OnUpdateUserDataSuccess, OnUpdateUserDataFailure);

            // changed is cleared when the request goes out, and again on success.
            changed = false;
        }

        void OnGetUserDataFailure(PlayFabError error)
        {
            Debug.LogError("Here's some debug information:");
            Debug.LogError(error.GenerateErrorReport());
        }

        void OnUpdateUserDataSuccess(UpdateUserDataResult result)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("OnUpdateUserDataSuccess!");
            }
            changed = false;
        }

        void OnUpdateUserDataFailure(PlayFabError error)
        {
            Debug.LogError("Here's some debug information:");
            Debug.LogError(error.GenerateErrorReport());
        }

        private IEnumerator Saver()
        {
            while (true)
            {
                // Every saveTimer seconds, an upload happens only if something changed since the
                // last send.
                yield return new WaitForSeconds(saveTimer);
                if (changed)
                {
                    Send();
                }
            }
        }
    }
}
