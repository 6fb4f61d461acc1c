/*
 * Drives a developer overlay that shows version, frame rate, ping, CPU, GPU and memory figures in
 * TextMeshPro labels, and measures an average frame rate on request. Update counts frames in
 * one-second windows. The FPS label refreshes every 20 frames from the current window, and
 * StartAVG and EndAVG bracket a span whose window counts are averaged into AvgFPS. F8 to F11
 * presses, delivered as input messages once Start subscribes, toggle labels. It also sets the
 * target frame rate and background running, and works out the platform kind once on first read.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Profiling;

namespace CyreLor
{
    public class DevelopmentInfo : MonoBehaviour, IDevelopmentInfo
    {
        [SerializeField]
        PlatformType platformType;

        [SerializeField]
        string version = "0.01.00221";
        [SerializeField]
        string netVersion = "0.01.00221";

        [SerializeField]
        TextMeshProUGUI textVersion;

        [SerializeField]
        TextMeshProUGUI textPing;
        [SerializeField]
        TextMeshProUGUI textFPS;
        [SerializeField]
        TextMeshProUGUI textCPU;
        [SerializeField]
        TextMeshProUGUI textGPU;
        [SerializeField]
        TextMeshProUGUI textRAM;

        [SerializeField]
        bool runInBackground;
        [SerializeField]
        List<DevelopmentInfoType> infos = new List<DevelopmentInfoType>()
        { DevelopmentInfoType.FPS, DevelopmentInfoType.Version, DevelopmentInfoType.Ping, DevelopmentInfoType.CPUInfo, DevelopmentInfoType.GPUInfo };
        [SerializeField]
        int targetFrameRate = 60;

        /// <summary>
        /// Sum of the frame counts of the one-second windows closed while averaging is on.
        /// </summary>
        float summFrames;
        /// <summary>
        /// Number of windows added to summFrames.
        /// </summary>
        int summStep;
        bool calculateAVG;

        /// <summary>
        /// Average frames per completed window. Windows of 58, 60 and 62 give 180 / 3 = 60. Before
        /// any window closes, the value is 0.
        /// </summary>
        public float AvgFPS => summStep == 0 ? 0 : summFrames/summStep;

        /// <summary>
        /// Clears the sums so each measurement starts fresh, then turns on accumulation in Update.
        /// </summary>
        public void StartAVG()
        {
            summFrames = 0;
            summStep = 0;
            calculateAVG = true;
        }

        public void EndAVG()
        {
            calculateAVG = false;
        }
        //-----------------------------------------------------------------
        //                  ISender
        //-----------------------------------------------------------------
        List<ISubscriber> subscribers;
        public List<ISubscriber> Subscribers => subscribers == null ? subscribers = new List<ISubscriber>() : subscribers;

        /// <summary>
        /// A null subscriber is logged as an error and dropped; duplicates are skipped.
        /// </summary>
        public void AddSubscriber(ISubscriber subscriber)
        {
            if (subscriber == null)
            {
                Debug.LogErrorFormat("Subscriber is null! {0}", Description);
                return;
            }

            if (Subscribers.Contains(subscriber)) { return; }
            Subscribers.Add(subscriber);
        }
        public void RemoveSubscriber(ISubscriber subscriber) { Subscribers.Remove(subscriber); }
        public void Event(Message message, params object[] parameters)
        {
            for (int i = 0; i < Subscribers.Count; i++)
            {
                Subscribers[i].Reaction(message, parameters);
            }
        }
        public string Description { get => "[DevelopmentInfo] " + name; set => name = value; }
        //-----------------------------------------------------------------
        //                  ISubscriber
        //-----------------------------------------------------------------
        public virtual void Reaction(Message message, params object[] parameters)
        {
            switch (message)
            {
                case Message.PlayerButtonState:
                    // Only key releases toggle labels.
                    if (parameters.Get<ButtonMode>(0) == ButtonMode.Up)
                    {
                        switch (parameters.Get<ButtonKey>(0))
                        {
                            case ButtonKey.F8:
                                SwitchInfo(DevelopmentInfoType.Version);
                                break;
				            case ButtonKey.F9:
                        SwitchInfo(DevelopmentInfoType.FPS);
                                break;
				            case ButtonKey.F10:
                        SwitchInfo(DevelopmentInfoType.Ping);
                                break;
				case ButtonKey.F11:
                        SwitchInfo(DevelopmentInfoType.CPUInfo);
                                break;
                        }
                    }
    					break;
    			}
        }
        public bool IsEmpty => false;
        //-----------------------------------------------------------------
        //								IStatic
        //-----------------------------------------------------------------
        public StaticType StaticType => StaticType.DevelopmentInfo;
        public void SaveInstance() { StaticContainer.Set(StaticType, this); }
        public void DeleteInstance() { StaticContainer.Set(StaticType, null); }
        //-----------------------------------------------------------------

        private void Awake()
        {
            SaveInstance();

			// Also set in Start, so the value holds after the serialized field is read on both
			// calls.
			Application.targetFrameRate = targetFrameRate;
        }

        void OnDestroy()
        {
            DeleteInstance();
            CyreLor.StaticType.Input.RemoveSubscriber(this);
        }

        public PlatformType PlatformType
        {
            get
            {
                // None means the kind is not yet known. It is worked out once and cached, and a
                // serialized value other than None is used as is. The checks run in order: Windows
                // Store ARM counts as Mobile before the generic mobile test, x64 and x86 Store
                // builds count as Standalone, then mobile, then WebGL, and anything else is
                // Standalone.
                if (platformType == PlatformType.None)
                {
                    if (Application.platform == RuntimePlatform.WSAPlayerARM)
                    {
                        platformType = PlatformType.Mobile;
                    }
                    else if (Application.platform == RuntimePlatform.WSAPlayerX64 || Application.platform == RuntimePlatform.WSAPlayerX86)
                    {
                        platformType = PlatformType.Standalone;
                    }                    
                    else if (Application.isMobilePlatform)
                    {
                        platformType = PlatformType.Mobile;
                    }
                    else if (Application.platform == RuntimePlatform.WebGLPlayer)
                    {
                        platformType = PlatformType.WebGL;
                    }
                    else
                    {
                        platformType = PlatformType.Standalone;
                    }
                }
                return platformType;
            }
        }

        public string Version => version;
        public string NetVersion => netVersion;
        public string Platform => Application.platform.ToString();

        void Start()
        {
            // Hardware and version text are set once here, since Update refreshes only RAM, FPS
            // and ping.
            if (textCPU != null)
            {
                textCPU.text = SystemInfo.processorType + " x" + SystemInfo.processorCount + " " + SystemInfo.processorFrequency + "GHz";
            }
            if (textGPU != null)
            {
                textGPU.text = SystemInfo.graphicsDeviceName + " " + SystemInfo.graphicsMemorySize + " Mb";
            }
            if (textVersion != null)
            {
                textVersion.text = version;
            }
            // The F8-F11 keys reach the overlay from the input service.
            CyreLor.StaticType.Input.AddSubscriber(this);

            Application.targetFrameRate = targetFrameRate;
			Application.runInBackground = runInBackground;
        }
        void SwitchInfo(DevelopmentInfoType info)
        {
            // Toggles the kind's membership in the list, adding it if absent and removing it if
            // present.
            if (infos.Contains(info))
            {
                infos.Remove(info);
            }
            else
            {
                infos.Add(info);
            }
            // Each kind's text shows only while the kind is on.
            TextMeshProUGUI text = info == DevelopmentInfoType.Version ? textVersion : info == DevelopmentInfoType.FPS ? textFPS : info == DevelopmentInfoType.Ping ? textPing : textCPU;
            if (text != null) text.gameObject.SetActive(infos.Contains(info));
        }
        const float updateTime = 1f;
        /// <summary>
        /// Frames and seconds in the current window. framesAll counts every frame and sets the pace
        /// of FPS label updates.
        /// </summary>
        float frames, time;
        int framesAll;

        void Update()
        {
            // Every second the window restarts; its one-second frame count joins the running sum
            // only between StartAVG and EndAVG.
            if (time >= updateTime)
            {
                if (calculateAVG) { summFrames += frames; summStep++; }
                time = 0f;
                frames = 0f;
            }

            time += Time.deltaTime;
            frames++;
            framesAll++;

            if (Profiler.supported)
            {
                if (textRAM != null)
                {
                    // Shows managed heap used and total allocated memory, both converted from
                    // bytes to megabytes, followed by the system memory size.
                    textRAM.text = Profiler.GetMonoUsedSizeLong() / 1024 / 1024 + "/" + Profiler.GetTotalAllocatedMemoryLong() / 1024 / 1024 + "/" + SystemInfo.systemMemorySize;
                }
            }

            // Refreshes every 20th frame from the open window. 30 frames in 0.5 s shows 60.00.
            if (framesAll % 20 == 0)
            {
                if (textFPS != null)
                {
                    textFPS.text = (frames / time).ToString("f2");
                }
            }

            // The ping label changes only while Photon is connected; otherwise it keeps its last
            // text.
            if (PhotonNetwork.connectionState == ConnectionState.Connected)
            {
                if (textPing != null)
                {
                    textPing.text = PhotonNetwork.GetPing() + " ms";
                }
            }
        }
    }
}
