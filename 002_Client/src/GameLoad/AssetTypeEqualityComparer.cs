using System.Collections.Generic;

namespace GameLoad
{
    /// <summary>Compares AssetType keys as their values, without boxing them.</summary>
    public class AssetTypeEqualityComparer : IEqualityComparer<AssetType>
    {
        public bool Equals(AssetType x, AssetType y)
        {
            return x == y;
        }

        public int GetHashCode(AssetType assetType)
        {
            return (int)assetType;
        }
    }
}
