namespace NLib
{
    public enum eLogColor
    {
        red,
    }

    /// <summary>
    /// Coloured log lines (rich text, as the Unity console shows them).
    /// </summary>
    public class Debug
    {
        public static void writeLogColor(eLogColor color, string message)
        {
            UnityEngine.Debug.Log("<color=" + color.ToString() + ">" + message + "</color>");
        }
    }
}
