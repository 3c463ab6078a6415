/*
 * Hands out one Material per shader name from a lazily created single manager. The first request
 * for a name builds the Material from Shader.Find and stores it. Later requests return that same
 * object, so a property set on it shows wherever it is used.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameCore.MaterialExt
{
    /// <summary>One shared material for each shader name, made on first use.</summary>
    public class MaterialManager
    {
        private static MaterialManager instance;
        public static MaterialManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new MaterialManager();
                return instance;
            }
        }

        private Dictionary<string, Material> _materials = new Dictionary<string, Material>();

        public Material GetMaterial(string shaderName)
        {
            Material material;
            if (!_materials.TryGetValue(shaderName, out material))
            {
                material = new Material(Shader.Find(shaderName));
                _materials.Add(shaderName, material);
            }
            return material;
        }
    }
}
