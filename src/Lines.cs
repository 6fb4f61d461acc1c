/*
 * Creates LineRenderer objects that run from a transform's position along its forward axis, using
 * a material set on the single stored instance. Awake stores that instance and Create reads its
 * material, so Create needs the instance to exist. Start subscribes to UI messages, and each
 * WeaponUsed draws a red ray 100 units long that a timer removes after 10.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace CyreLor
{
    public class Lines : MonoBehaviour, ISubscriber
    {
        [SerializeField]
        private Material lineMaterial;

        private static Lines instance;
        public static Lines Instance => instance;

        public string Description
        {
            // Description reads and writes the GameObject's name.
            get => name;
            set => name = value;
        }

        public void Reaction(Message type, params object[] parameters)
        {
            switch(type)
            {
                case Message.WeaponUsed:
                    
                    Create(parameters.Get<Transform>(0), 100f, Color.red, Color.red, 10f, 0.03f, 0.01f);

                    break;
            }
        }

        public static LineRenderer Create(Transform parent, Color color)
        {
            // A time of -1 adds no DestroyByTimer, so these thin lines stay until something
            // destroys them.
            return Create(parent, 100f, color, color, -1f, 0.005f, 0.005f);
        }

        public static LineRenderer Create(Transform parent, float distance, Color startColor, Color endColor, float time, float startWidth, float endWidth)
        {
            GameObject go = new GameObject("Line_" + parent.name);

            LineRenderer lineComponent = go.AddComponent<LineRenderer>();
            lineComponent.material = Instance.lineMaterial;
            lineComponent.useWorldSpace = true;

            lineComponent.positionCount = 2;
            lineComponent.startWidth = startWidth;
            lineComponent.endWidth = endWidth;
            lineComponent.startColor = startColor;
            lineComponent.endColor = endColor;
            lineComponent.SetPosition(0, parent.position);
            // Both ends are fixed once at creation, from parent's position plus forward times
            // distance; later parent movement does not update them.
            lineComponent.SetPosition(1, parent.position + parent.forward * distance);

            if (time > 0)
            {
                go.AddComponent<DestroyByTimer>().timer = time;
            }
            

            return lineComponent;
        }

        private void Awake()
        {
            DontDestroyOnLoad(this);
            instance = this;
        }

        private void Start()
        {
            // WeaponUsed reaches the lines through the UI's messages.
            StaticType.UI.AddSubscriber(this);
        }

        private void OnDestroy()
        {
            // Clears the static reference once this instance is destroyed.
            instance = null;
        }
    }
}
