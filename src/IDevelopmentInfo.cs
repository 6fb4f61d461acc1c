using UnityEngine;

namespace CyreLor
{
    public interface IDevelopmentInfo : IStatic
    {
        float AvgFPS { get; }
        void StartAVG();
        void EndAVG();
    }
}
