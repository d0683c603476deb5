// Plain stand-in for the game engine's UI components (UnityEngine.UI) and UnityScript's built-ins (UnityScript.Lang).
using System.Globalization;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// A plain field: unlike Unity's Slider, it has no clamping to a range and no change event.
        /// </summary>
        public float value;
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static float parseFloat(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
        public static float parseFloat(int value) { return value; }
        public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }
    }
}
