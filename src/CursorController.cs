/*
 * Shows or hides the mouse cursor in response to the cursor button while a battle is in progress.
 * It subscribes to the input service in Start and reacts only to PlayerButtonState messages.
 * Pressing the cursor key frees and shows the cursor, and releasing it locks and hides it. Awake
 * keeps the object across scene loads and publishes it in the static container; OnDestroy removes
 * it from both the container and the input subscribers.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CyreLor
{
    public class CursorController : StaticBehaviour, ICursorController
    {
        //-----------------------------------------------------------------
        //                  ISender
        //-----------------------------------------------------------------
        List<ISubscriber> subscribers;
        public List<ISubscriber> Subscribers => subscribers == null ? subscribers = new List<ISubscriber>() : subscribers;

        /// <summary>
        /// Null and duplicate subscribers are ignored.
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
        public override void Reaction(Message message, params object[] parameters)
        {
            switch (message)
            {
                case Message.PlayerButtonState:

                    // Outside battle, button messages are ignored and the cursor keeps its current
                    // state.
                    if (CyreLor.StaticType.SceneManager.Instance<ISceneManager>().InBattle)
                    {
                        ButtonKey key = parameters.Get<ButtonKey>(0);
                        if (key == ButtonKey.Cursor)
                        {
                            ButtonMode mode = parameters.Get<ButtonMode>(0);
                            if (mode == ButtonMode.Down)
                            {
                                EnableCursor(true);
                            }
                            else if (mode == ButtonMode.Up)
                            {
                                EnableCursor(false);
                            }
                        }
                    }
                    break;
            }
        }
        public override StaticType StaticType => StaticType.CursorController;


        void Awake()
        {
            DontDestroyOnLoad(this);
            SaveInstance();
        }

        void OnDestroy()
        {
            DeleteInstance();
            CyreLor.StaticType.Input.RemoveSubscriber(this);
        }

        void Start()
        {
            CyreLor.StaticType.Input.AddSubscriber(this);
        }

        public void EnableCursor(bool enable)
        {
            // Does nothing on mobile platforms.
            if (Application.isMobilePlatform)
            {
                return;
            }

            Debug.LogWarningFormat("EnableCursor: {0}", enable);

            // When enabled, the cursor is free in the editor and confined to the window in a
            // player. When disabled, it is locked.
            Cursor.lockState = enable ? Application.isEditor ? CursorLockMode.None : CursorLockMode.Confined : CursorLockMode.Locked;
            Cursor.visible = enable;
        }
    }
}
