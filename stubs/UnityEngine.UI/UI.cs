// Stand-in for the Unity engine's UI (not Unity's code): texts and their effects keep what is set on them.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        /// <summary>
        /// Null on a plain Transform here; Unity gives every Graphic a RectTransform.
        /// </summary>
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public TextAnchor alignment;
        // the size the text asks of a layout: half a font size a character, a font size a line
        public float preferredWidth
        {
            get { float w = 0; foreach (string l in text.Split('\n')) w = Mathf.Max(w, l.Length * fontSize * 0.5f); return w; }
        }
        public float preferredHeight { get { return text.Split('\n').Length * fontSize; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class InputField : Behaviour
    {
        public string text = "";
        public Text textComponent;
    }

    public class Shadow : Behaviour
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance = new Vector2(1f, -1f);
    }

    public class Outline : Shadow { }
}
