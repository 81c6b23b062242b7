using System;

namespace NLib
{
    public static class SystemHelper
    {
        /// <summary>
        /// There is no network here, but the ads, social and cloud stand-ins work offline, so the
        /// device is reported online and the code gated by this check is reached.
        /// </summary>
        public static bool isInternetReachable()
        {
            return true;
        }

        /// <summary>
        /// Seconds from now to the given date (0 or less once it has passed). A text that is not a
        /// date gives 0.
        /// </summary>
        public static float getRemainSecondFromNow(string dateText)
        {
            DateTime date;

            if (DateTime.TryParse(dateText, out date) == false)
            {
                return 0f;
            }

            return (float)(date - DateTime.Now).TotalSeconds;
        }
    }
}
