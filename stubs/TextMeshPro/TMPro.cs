// Stand-in for TextMeshPro (namespace TMPro): TMP_Text, TextMeshProUGUI, TextMeshPro, font asset and alignment types.
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions { TopLeft = 257, Top = 258, TopRight = 260, Left = 513, Center = 514, Right = 516, BottomLeft = 1025, Bottom = 1026, BottomRight = 1028, Justified = 520 }
    public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32, Strikethrough = 64 }
    public enum TextOverflowModes { Overflow, Ellipsis, Masking, Truncate, ScrollRect, Page, Linked }
    public class TMP_FontAsset : Object { }

    public abstract class TMP_Text : MaskableGraphic
    {
        string value = "";
        public virtual string text { get => value; set => this.value = value ?? ""; }
        public TMP_FontAsset font { get; set; }
        public float fontSize { get; set; } = 36;
        public float fontSizeMin { get; set; } = 18;
        public float fontSizeMax { get; set; } = 72;
        public bool enableAutoSizing { get; set; }
        public bool enableWordWrapping { get; set; } = true;
        public bool richText { get; set; } = true;
        public FontStyles fontStyle { get; set; }
        public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.TopLeft;
        public TextOverflowModes overflowMode { get; set; }
        public int maxVisibleCharacters { get; set; } = 99999;
        public float alpha { get => color.a; set => color = new Color(color.r, color.g, color.b, value); }
        // Rough metrics: half the font size per visible character, 1.2 lines of height per line.
        string Plain => Regex.Replace(value, "<[^>]*>", "");
        public float preferredWidth { get { float w = 0; foreach (var l in Plain.Split('\n')) w = Mathf.Max(w, l.Length * fontSize * 0.5f); return w; } }
        public float preferredHeight => Plain.Split('\n').Length * fontSize * 1.2f;
        public Vector2 GetPreferredValues() => new Vector2(preferredWidth, preferredHeight);
        public void ForceMeshUpdate() { }
        public void SetText(string text) => this.text = text;
        public void SetText(string text, float arg0) => SetText(text, new[] { arg0 });
        public void SetText(string text, float arg0, float arg1) => SetText(text, new[] { arg0, arg1 });
        public void SetText(string text, float arg0, float arg1, float arg2) => SetText(text, new[] { arg0, arg1, arg2 });
        // {n} or {n:d} is replaced by argument n with d decimals.
        void SetText(string format, float[] args) => text = Regex.Replace(format ?? "", @"\{(\d)(?::(\d))?\}", m =>
        {
            int i = m.Groups[1].Value[0] - '0';
            if (i >= args.Length) return m.Value;
            return args[i].ToString("F" + (m.Groups[2].Success ? m.Groups[2].Value : "0"), CultureInfo.InvariantCulture);
        });
        public override string ToString() => value;
    }
    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
}
