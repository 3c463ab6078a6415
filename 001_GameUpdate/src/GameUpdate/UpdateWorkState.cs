namespace GameUpdate
{
    /// <summary>What the update panel shows; UpdateWorkPanel2.SetUpdateWorkState switches on it.</summary>
    public enum UpdateWorkState
    {
        Splash,
        Tips,
        WifiException,
        Loading,
        UpdateResReady,
        UpdateApkReady,
        UpdatingRes,
        UpdatingApk,
        Enter,
        Normal,
        Exception,
        /// <summary>The game has taken over and unpacks its first files: only the background stays.</summary>
        INITIAL_FILE_STATE,
    }
}
