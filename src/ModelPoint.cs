/*
 * Attachment point that loads a weapon Model prefab from Resources and replaces whatever model it
 * last spawned. It hands the new model to the model's SetParent together with this point's type.
 */
using CyreLor;
using UnityEngine;

namespace CyreLor
{
    public class ModelPoint : MonoBehaviour
    {
        [SerializeField] private ModelPointType pointType;

        protected IModel        currentModel;
        protected IPrefabEntity entity;

        public ModelPointType Type => pointType;

        protected virtual string Path
        {
            get
            {
                return entity.PrefabBase;
            }
        }

        public virtual IModel InstantiateModel(IPrefabEntity prefabEntity)
        {
            // For example, Subfolder "Rifles" and PrefabBase "M4" load "Models/Weapons/Rifles/M4".
            var path  = $"Models/Weapons/{prefabEntity.Subfolder}/{prefabEntity.PrefabBase}";
            Model model = Resources.Load<Model>(path);
            if(model == null)
            {
                Debug.LogError($"{name} path: {path} - not found!", this);
                return null;
            }

            // Only reached when the prefab loaded, so a failed load keeps the current model in
            // place.
            if(currentModel != null)
            {
                currentModel.DestroySelf();
            }

            currentModel = Instantiate(model);
            currentModel.SetParent(transform, pointType);

            Debug.Log($"{name} path: {prefabEntity.PrefabBase}{" - instantiated!".FormatString("color:cyan")}", currentModel.Transform);

            return currentModel;
        }
    }
}
