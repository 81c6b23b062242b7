namespace NLib
{
    /// <summary>
    /// One instance of a plain class, made on first use.
    /// </summary>
    public class NonMonoSingleton<T> where T : class, new()
    {
        private static T s_instance;

        public static T instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new T();
                }

                return s_instance;
            }
        }
    }
}
