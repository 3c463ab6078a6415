namespace GameBase
{
    public static class GameConfig
    {
        /// <summary>The game's name; the app package on the update server is GAME_NAME + ".apk".</summary>
        public const string GAME_NAME = "GameClient";
    }
}
