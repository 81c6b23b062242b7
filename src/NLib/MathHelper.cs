using UnityEngine;

namespace NLib
{
    public static class MathHelper
    {
        /// <summary>
        /// True when a and b are at most dist apart.
        /// </summary>
        public static bool isIn(Vector3 a, Vector3 b, float dist)
        {
            return Vector3.Distance(a, b) <= dist;
        }

        public static bool isIn(Vector2 a, Vector2 b, float dist)
        {
            return Vector2.Distance(a, b) <= dist;
        }
    }
}
