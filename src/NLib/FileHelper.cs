namespace NLib
{
    public static class FileHelper
    {
        /// <summary>
        /// Joins a Resources folder and a file name with "/".
        /// </summary>
        public static string combine(string path, string file)
        {
            if (string.IsNullOrEmpty(path))
            {
                return file;
            }

            return path.TrimEnd('/') + "/" + file;
        }
    }
}
