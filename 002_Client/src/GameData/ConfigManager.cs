using System.Collections.Generic;

namespace GameData
{
    /// <summary>The config tables by name, as ConfigImporter loaded them.</summary>
    public static class ConfigManager
    {
        public static bool isResourcesLoad;

        internal static Dictionary<string, string> tables = new Dictionary<string, string>();
    }
}
