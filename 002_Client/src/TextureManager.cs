/*
 * Loads UI textures through ResourceManager and applies them to RawImages or MeshRenderer
 * materials in the load callback, recording the last path requested for each component. A new
 * request for a recorded component unloads the previous path. Clear unloads and forgets the paths
 * of components that were destroyed or are inactive. It also lazily loads one mask texture from
 * Resources and creates render textures with fixed settings.
 */
using System.Collections.Generic;
using GameLoad;
using UnityEngine;
using UnityEngine.UI;

public class TextureManager
{
    private static TextureManager instance = null;
    public static TextureManager Instance
    {
        get
        {
            if (instance == null)
                instance = new TextureManager();
            return instance;
        }
    }

    /// <summary>
    /// Maps each component to the texture path it last requested; every SetTexture or
    /// SetMeshRendererTexture call goes through AddLoadRecord to update it.
    /// </summary>
    private Dictionary<Component, string> _componentPathDic = new Dictionary<Component, string>();

    // 暂存已回收的引用对象
    private List<Component> _removeComponentList = new List<Component>();

    private Texture2D _DieBurnTex;


    #region Public Functions

    /// <summary>
    /// 窜RawImage贴图内容，
    /// </summary>
    /// <param name="image"></param>
    /// <param name="path">必须是资源名，不要用account的数据。</param>
    public void SetTexture(RawImage image, string path)
    {
        if (image == null || image.Equals(null))
            return;

        AssetType assetType = AssetType.UITexture;
        string name = ResourceManager.Instance.GetAssetName(assetType, path);
        ResourceManager.Instance.LoadAsset<Texture>(assetType, name, (o) =>
        {
            // 在请求资源的这两帧之间，被清理比较频繁，
            // 下面这个判断必须加，否则会返回一个Destroyed Object。
            if (image == null || image.Equals(null))
                return;

            image.texture = o;
        });

        AddLoadRecord(image, path);
    }

    public void SetMeshRendererTexture(MeshRenderer render, string path)
    {
        AssetType assetType = AssetType.UITexture;
        string name = ResourceManager.Instance.GetAssetName(assetType, path);
        ResourceManager.Instance.LoadAsset<Texture>(assetType, name, (o) =>
        {
            if (render == null)
                return;

            // Reading render.material gives this renderer its own material instance in Unity, so
            // the texture does not change other renderers sharing the material.
            render.material.mainTexture = o;

        });

        AddLoadRecord(render, path);
    }

    public void SetRenderTexture(RawImage image)
    {
        SetTexture(image, "UI/RenderTexture");
    }

    public Texture2D GetDieBurnTex()
    {
        // Unity's bool conversion is false for null or a destroyed texture, so the mask is loaded
        // on first use and again if it was destroyed.
        if (!_DieBurnTex)
        {
            _DieBurnTex = Resources.Load<Texture2D>("Textures/xiaorong_mask");
        }
        return _DieBurnTex;
    }

    public RenderTexture CreateRenderTexture(int width, int height)
    {
        // Uses a 24-bit depth buffer, ARGB32 color and clamped bilinear 2D sampling.
        return new RenderTexture(width, height, 24, RenderTextureFormat.ARGB32) {
            wrapMode = TextureWrapMode.Clamp, 
            filterMode = FilterMode.Bilinear,
            dimension = UnityEngine.Rendering.TextureDimension.Tex2D
        };
    }

    #endregion

    #region Buffer Functions

    /// <summary>
    /// 添加更换记录，同时释放掉之前的贴图。
    /// </summary>
    private void AddLoadRecord(Component component, string path)
    {
        // The previous path is unloaded whenever the component already has a record, even when it
        // equals the new path, so each repeated call releases the load made by the call before it.
        if (_componentPathDic.ContainsKey(component))
        {
            // 释放掉之前的资源
            string oldPath = _componentPathDic[component];
            AssetType assetType = AssetType.UITexture;
            string name = ResourceManager.Instance.GetAssetName(assetType, oldPath);
            ResourceManager.Instance.UnloadAsset(assetType, name);

            // 替换新的记录
            _componentPathDic[component] = path;
        }
        else
        {
            _componentPathDic.Add(component, path);
        }
    }

    public void Clear()
    {
        var enumerator = _componentPathDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var item = enumerator.Current;
            var key = item.Key;
            //Destroy object
            if (key == null || key.gameObject == null || key.Equals(null) || key.gameObject.Equals(null) || key.gameObject.activeInHierarchy == false)
            {
                string path = enumerator.Current.Value;
                AssetType assetType = AssetType.UITexture;
                string name = ResourceManager.Instance.GetAssetName(assetType, path);
                ResourceManager.Instance.UnloadAsset(assetType, name);
                _removeComponentList.Add(key);
            }
        }
        enumerator.Dispose();

        for (int i = 0; i < _removeComponentList.Count; i++)
        {
            var component = _removeComponentList[i];
            if (_componentPathDic.ContainsKey(component))
            {
                _componentPathDic.Remove(component);
            }
        }

        _removeComponentList.Clear();
    }

    #endregion
}
