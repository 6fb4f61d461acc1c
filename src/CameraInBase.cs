/*
 * Drives a base-screen camera rig. Each frame it spins the object around the world vertical axis
 * at a steady speed plus any mouse-drag input, and sets the child camera's field of view from a
 * clamped zoom value fed by the scroll axis. Page-change messages from the senders it subscribes
 * to in Start switch the object on or off, and zero the automatic spin on the shop and equipment
 * pages until the base page restores it. When flagged as main, it publishes itself in the static
 * container in Awake and joins the camera switcher in Start, and OnDestroy undoes both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    public class CameraInBase : MonoBehaviour, ISubscriber, ICamera
    {
        [SerializeField]
        private List<Page> enablePages;
        [SerializeField]
        private StaticType[] senders;
        [SerializeField]
        private float rotationSpeed = 3f;
        /// <summary>
        /// Keeps the last nonzero automatic spin speed so the base page can bring it back. Start
        /// overwrites this initial value with the serialized rotationSpeed.
        /// </summary>
        private float rotationSpeedSave = 6f;
        [SerializeField]
        private float zoomSpeed = 3f;
        [SerializeField]
        bool mainCamera = true;
        /// <summary>
        /// Current yaw in degrees that Move steps toward its goal, writing it to the transform each
        /// frame.
        /// </summary>
        [SerializeField]
        private float targetRotation;
        [SerializeField]
        private float target;
        [SerializeField]
        private Camera camera;
        // свойства
        public ICameraEffecter Effecter { get; set; }
        [SerializeField]
        Clamper zoom;
        /// <summary>
        /// While true, Update skips spin and zoom input but still copies the current zoom onto the
        /// field of view.
        /// </summary>
        private bool chase = false;
        private Coroutine move;
        private Coroutine force;

        public Vector3 PointFromCamera
        {
            get
            {
                return new Vector3();
            }
        }

        public Transform Transform => transform;

        /// <summary>
        /// Finds the first Camera on this object or its children on first use and caches it. The
        /// result is null if there is none.
        /// </summary>
        public Camera Camera
        {
            get
            {
                if (camera == null)
                {
                    camera = GetComponentInChildren<Camera>();
                }

                return camera;
            }
        }

        public void SetTarget(Transform target)
        {
            
        }

        //-----------------------------------------------------------------
        //           ISender
        //-----------------------------------------------------------------
        List<ISubscriber> subscribers;
        public List<ISubscriber> Subscribers => subscribers == null ? subscribers = new List<ISubscriber>() : subscribers;

        /// <summary>
        /// Null and duplicate subscribers are ignored, so each subscriber gets one Reaction per
        /// Event.
        /// </summary>
        public void AddSubscriber(ISubscriber subscriber)
        {
            if (subscriber == null)
            {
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
        public bool IsEmpty => false;
        //-----------------------------------------------------------------
        //								IStatic
        //-----------------------------------------------------------------
        public StaticType StaticType => StaticType.MainCamera;
        /// <summary>
        /// Stores this object under the MainCamera slot, replacing whatever was there.
        /// </summary>
        public void SaveInstance() { StaticContainer.Set(StaticType, this); }
        public void DeleteInstance() { StaticContainer.Set(StaticType, null); }
        //-----------------------------------------------------------------
        private void Awake()
        {
            // Done in Awake so the main camera is already findable when other objects run their
            // Start.
            if (mainCamera)
            {
                SaveInstance();
            }
        }

        //-----------------------------------------------------------------
        public string Description
		{
			get
			{
                return "[CameraInBase] " + name; 
			}
			set 
			{
				name = value; 
			}
		}

		public virtual void Reaction(Message message, params object[] parameters)
		{
			switch (message)
			{
				case Message.HeroChase:
					break;
				case Message.SetPage:
					Page page = parameters.Get<Page>(0);
					// Pages not listed in enablePages deactivate the whole object, which also
					// stops its Update.
					gameObject.SetActive(enablePages.Contains(page));

                    if (page == Page.Shop || page==Page.Equipment)
                    {
                        // Only a nonzero speed is saved. Going from shop to equipment first saves
                        // 3 and sets the speed to 0. The second page sees 0 and keeps 3, so
                        // returning to base restores 3 instead of 0.
                        rotationSpeedSave = rotationSpeed == 0 ? rotationSpeedSave : rotationSpeed;
                        rotationSpeed = 0f;
                    }

                    if (page == Page.Base)
                    {
                        rotationSpeed = rotationSpeedSave;
                    }

                    break;
			}
		}


        public string Name => name;
        public bool IsMain {
            get
            {
                return true;
            }
        }


        public void Activate(bool on)
        {
            // Toggles only the Camera component, so Update keeps rotating the rig while it is off.
            Camera.enabled = on;
        }
        public void RegisterInSwitcher()
        {
            // Without a switcher instance, registration is skipped silently.
            if (StaticType.CameraSwitcher.Exists())
            {
                StaticType.CameraSwitcher.Instance<ICameraSwitcher>().AddCamera(this);
            }
        }
        public void UnRegisterInSwitcher()
        {
            if (StaticType.CameraSwitcher.Exists())
            {
                StaticType.CameraSwitcher.Instance<ICameraSwitcher>().RemoveCamera(this);
            }
        }

        private void Start()
		{
            for (int i = 0; i < senders.Length; i++)
            {
                // Each listed sender must already have an instance in the static container by
                // Start, because the result is used without a check.
                StaticContainer.Get(senders[i]).AddSubscriber(this);
            }

            if (mainCamera)
            {
                RegisterInSwitcher();
            }


            // Captures the serialized speed as the value to restore after a shop or equipment
            // page.
            rotationSpeedSave = rotationSpeed;
        }

        private void OnDestroy()
        {
            for (int i = 0; i < senders.Length; i++)
            {
                senders[i].RemoveSubscriber(this);
            }

            if (mainCamera)
            {
                UnRegisterInSwitcher();
                // The static slot is cleared only if it still holds this object, so a newer main
                // camera stays registered.
                if (StaticType.MainCamera.Instance() == this)
                {
                    DeleteInstance();
                }
            }

        }

		private void Update()
		{
            if (!chase)
            {
                // Drag adds the mouse horizontal axis times 100 to the spin rate in degrees per
                // second. With rotationSpeed 3 and an axis value of 0.5 the rig turns 53 degrees
                // per second.
                float delta = Input.GetMouseButton(0) ? Input.GetAxis("Mouse_X") * 100f : 0f;
                transform.Rotate(Vector3.up, (rotationSpeed + delta) * Time.deltaTime);
                float scroll = Input.GetAxis("Mouse_Scroll");
                // Scroll input is scaled by zoomSpeed and frame time, then passed to the clamper.
                float dZoom = Time.deltaTime * zoomSpeed * scroll;
                zoom.Plus(dZoom);
            }
            // Applied outside the chase check, so the field of view always follows zoom.current.
            Camera.fieldOfView = zoom.current;

		}

		//---------------------------------------------------------------------------------------
		private IEnumerator Move(float target)
		{
			this.target = target;
			// Turns the goal into an equivalent angle within 180 degrees of the current yaw so the
			// turn takes the short way. With a current yaw of 350 and a goal of 10, the gap is
			// 340, which is more than 180. The sign of 350 minus 10 is +1, so the goal becomes
			// 370, a 20-degree turn.
			target += Mathf.Abs(target - targetRotation) > 180f ? Mathf.Sign(targetRotation - target) * 360f : 0f;

			while (Mathf.Approximately(targetRotation, target) == false)
			{
				float d = target - targetRotation;
				// The rate is the squared gap clamped between 1 and rotationSpeed degrees per
				// second, in the gap's direction. With rotationSpeed 3, a gap of 20 moves at 3
				// deg/s and a gap of 0.5 moves at 1 deg/s.
				targetRotation += Mathf.Clamp(Mathf.Abs(d) * Mathf.Abs(d), 1f, rotationSpeed) * Mathf.Sign(d) * Time.deltaTime;
				transform.eulerAngles = new Vector3(0f, targetRotation, 0f);
				yield return null;
			}
			// Wraps the final angle back into 0 to 360, so 370 is stored as 10.
			targetRotation = Mathf.Repeat(target, 360f);
			transform.eulerAngles = new Vector3(0f, targetRotation, 0f);
		}


    }
}
