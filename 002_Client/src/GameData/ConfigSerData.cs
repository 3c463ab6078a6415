namespace GameData
{
    /// <summary>A row of the WordFilter table: the banned words of one list.</summary>
    public class ConfigSerDataWordFilter : ConfigBase
    {
        public int id;
        public string[] words;
    }

    /// <summary>A row of the LangTxt table: one message of the game's texts.</summary>
    public class ConfigSerDataLangTxt : ConfigBase
    {
        public int id;
        public string Name;
    }

    /// <summary>A row of the Icon table: the atlas (under UI/Sprites) that holds the sprite of that name.</summary>
    public class ConfigSerDataIcon : ConfigBase
    {
        public string Name;
        public string Atlas;
    }
}
