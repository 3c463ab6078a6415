using System;
using UnityEngine;

namespace GameLoad
{
    /// <summary>
    /// A loaded asset bundle and its assets, with its load state and the count of loads not yet unloaded. The main
    /// asset is the bundle's first; a missing bundle has none.
    /// </summary>
    public class AssetWrap
    {
        public LoadState state = LoadState.Initialized;
        public int referencedCount;
        AssetBundle _bundle;
        UnityEngine.Object[] _assets = new UnityEngine.Object[0];

        public void SetBundle(AssetBundle bundle)
        {
            _bundle = bundle;
            _assets = bundle.LoadAllAssets();
            state = LoadState.Loaded;
        }

        public UnityEngine.Object GetMainAsset()
        {
            return _assets.Length > 0 ? _assets[0] : null;
        }

        public UnityEngine.Object GetAsset(string name)
        {
            return Array.Find(_assets, asset => asset.name == name);
        }

        public UnityEngine.Object[] GetAllAsset()
        {
            return _assets;
        }

        /// <summary>The bundle and its assets go.</summary>
        public void Unload()
        {
            if (_bundle != null)
            {
                _bundle.Unload(true);
            }
            _assets = new UnityEngine.Object[0];
            state = LoadState.Unload;
        }
    }
}
