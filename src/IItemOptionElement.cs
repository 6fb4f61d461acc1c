/*
 * UI element holding a float value, with a settable option type and a change hook.
 */
using System;

namespace CyreLor
{
    public interface IItemOptionElement : IUIItem, ISender
    {
        float GetValue();
        void SetValue(float value);
        void OnValueChange();
        OptionType Type {get;set;}
    }
}
