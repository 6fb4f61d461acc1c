// Stand-in for TextMeshPro (namespace TMPro): TMP_Text and TextMeshProUGUI.
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }
        public void SetText(string text) => this.text = text;
    }
    public class TextMeshProUGUI : TMP_Text { }
}
