using System;
using System.IO;

namespace ZalsaRix
{
    /// <summary>
    /// Per-user data folders of an application, one for each name, version and sub-folder.
    /// </summary>
    public static class ZalsaRixApplication
    {
        public static string GetDataPath(EnvironmentUsers user, string name, string version, string sub)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), name, version, sub);
        }

        public static bool ExistsDataDirectory(string path)
        {
            return Directory.Exists(path);
        }

        public static void CreateDataDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }
    }

    /// <summary>
    /// Specifies whose data folder is meant.
    /// </summary>
    public enum EnvironmentUsers
    {
        AppData
    }
}
