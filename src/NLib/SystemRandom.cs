namespace NLib
{
    public static class SystemRandom
    {
        private static System.Random s_random = new System.Random();

        /// <summary>
        /// A whole number from min to max, both included: range(0, 1) is a coin flip.
        /// </summary>
        public static int range(int min, int max)
        {
            if (max < min)
            {
                return min;
            }

            return s_random.Next(min, max + 1);
        }

        /// <summary>
        /// A number from min to max.
        /// </summary>
        public static float range(float min, float max)
        {
            return min + (float)s_random.NextDouble() * (max - min);
        }
    }
}
