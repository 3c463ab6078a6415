namespace GameLoad
{
    /// <summary>
    /// Where an asset bundle is: its type and name as asked for, its stored name (key and md5, e.g.
    /// "prefab/ui/a_0f1e....unity3d"), the path it loads from, and the bundles it depends on (null slots for
    /// dependencies of no followed kind).
    /// </summary>
    public class AssetPathWrap
    {
        public AssetType assetType;
        public string assetName;
        public string assetNameWithExtension;
        public string assetLoadPath;
        public AssetPathWrap[] dependencies;
    }
}
