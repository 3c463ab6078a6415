/*
 * Sets UI Image sprites by name: it looks up each name's atlas in the Icon config, loads that
 * atlas through ResourceManager and assigns the sprite when the load callback runs. It records
 * which atlas each Image last used, so switching an Image to another atlas unloads the old one,
 * and Clear unloads the atlases of destroyed Images. It also caches sprite sizes and switches
 * Images and Texts to and from a shared gray material.
 */
using System.Collections.Generic;
using GameData;
using UnityEngine;
using UnityEngine.UI;
public class SpriteManager
{
    private ConfigSerCsv<ConfigSerDataIcon> _iconConfigs;
    /// <summary>
    /// Cache of sprite width and height by sprite name, filled from the atlas load callback in
    /// GetSpriteSize.
    /// </summary>
    private Dictionary<string, Vector2> spritesSize = new Dictionary<string, Vector2>();
    public SpriteManager()
    {
        _iconConfigs = new ConfigSerCsv<ConfigSerDataIcon>("Icon",true);
    }

    private static SpriteManager instance;
    public static SpriteManager Instance
    {
        get
        {
            if (instance == null)
                instance = new SpriteManager();
            return instance;
        }
    }

    /// <summary>
    /// Maps each Image to the atlas path it last loaded; CheckUnload and Clear use it to release
    /// atlases.
    /// </summary>
    private Dictionary<Image, string> _imagePathDic=new Dictionary<Image, string>();
    /// <summary>
    /// Reused buffer for Clear, since entries cannot be removed from the dictionary while
    /// enumerating it.
    /// </summary>
    private List<Image> _removeImageList=new List<Image>();

    #region Icon size

    /// <summary>
    /// Returns zero for an empty name or a name missing from the Icon config.
    /// </summary>
    public Vector2 GetSpriteSize(string spriteName)
    {
        if (string.IsNullOrEmpty(spriteName))
            return Vector2.zero;

        if (!spritesSize.ContainsKey(spriteName))
        {
            var iconConfig = _iconConfigs[spriteName];
            if (iconConfig != null)
            {
                string path = _iconConfigs[spriteName].Atlas;
                var assetName = GameLoad.ResourceManager.Instance.GetAssetName(GameLoad.AssetType.UISprite, path);
                // If the callback runs before LoadAsset returns, the check below finds the size at
                // once. Otherwise this call returns zero, and a later call for the same name
                // returns the cached size.
                GameLoad.ResourceManager.Instance.LoadAsset(GameLoad.AssetType.UISprite, assetName, () =>
               {
                   var sprite = GameLoad.ResourceManager.Instance.GetLoadedSprite<Sprite>(assetName, spriteName);
                   spritesSize[spriteName] = new Vector2(sprite.rect.width, sprite.rect.height);
               });
            }
            
        }

        if (spritesSize.ContainsKey(spriteName))
        {
            return spritesSize[spriteName];
        }

        return Vector2.zero;
    }

    #endregion

    #region SetItemGray and SetImageGray and SetTextGray

    public void SetItemGray(GameObject parent, bool gray)
    {
        Image[] images = parent.transform.GetComponentsInChildren<Image>();
        for (int i = 0; i < images.Length; i++)
        {
            SetImageGray(images[i], gray);
        }
        Text[] texts = parent.transform.GetComponentsInChildren<Text>();
        for (int i = 0; i < texts.Length; i++)
        {
            SetTextGray(texts[i], gray);
        }
    }
    public void SetImageGray(Image img, bool gray)
    {
        if (img != null)
        {
            Material mat = GameCore.MaterialExt.MaterialManager.Instance.GetMaterial("Unlit/Transparent Colored (Gray)");
            if (gray)
            {
                img.material = mat;
            }
            else
            {
                img.material = null;
            }
        }
    }

    public void SetTextGray(Text text, bool gray)
    {
        if (text != null)
        {
            Color oldColor = text.color;
            Material mat = GameCore.MaterialExt.MaterialManager.Instance.GetMaterial("Unlit/Transparent Colored (Gray)");
            if (gray)
            {
                text.material = mat;
                // Graying sets alpha to 0.5 and ungraying sets it to 1, so a text whose alpha was
                // something else comes back fully opaque.
                text.color = new Color(oldColor.r, oldColor.g, oldColor.b, 0.5f);
            }
            else
            {
                text.material = null;
                text.color = new Color(oldColor.r, oldColor.g, oldColor.b, 1f);
            }
        }
    }

    #endregion

    public void SetImage(Image image, string spriteName, bool isNativeSize = false)
    {
        // Returns early for a missing or destroyed Image and for an empty name.
        if (image == null || image.Equals(null))
            return;

        if (string.IsNullOrEmpty(spriteName))
            return;


        //make sure the config file is right
        ConfigSerDataIcon configSerDataIcon =  _iconConfigs[spriteName];
        if (configSerDataIcon != null)
        {
            string path = _iconConfigs[spriteName].Atlas;
            GameLoad.AssetType assetType = GameLoad.AssetType.UISprite;
            string name = GameLoad.ResourceManager.Instance.GetAssetName(assetType, path);
            GameLoad.ResourceManager.Instance.LoadAsset(assetType, name, () =>
            {
                // Checked again inside the callback because the Image may be destroyed before the
                // atlas finishes loading.
                if (image == null || image.Equals(null))
                    return;
                image.sprite = GameLoad.ResourceManager.Instance.GetLoadedSprite<Sprite>(name, spriteName);
                if (image.sprite == null)
                    GameLogManager.Instance.LogError("Custom_Log_Default", "================*******ASSET NULL*******" + name + ":::::"+ spriteName);
                if (isNativeSize)
                    image.SetNativeSize();
            });
            // Runs right after the load request, not in the callback, so the record follows the
            // requested atlas even if the load has not finished.
            CheckUnload(image,path);
        }
        else
        {
            GameLogManager.Instance.LogError("Custom_Log_Default", "can not to get alts for " + spriteName);
        }
    }

    private void CheckUnload(Image image,string abPath)
    {
        if (_imagePathDic.ContainsKey(image))
        {
            string oldPath = _imagePathDic[image];
            // Only a change of atlas unloads the old atlas; another sprite from the same atlas
            // changes nothing here.
            if (oldPath != abPath)
            {
                GameLoad.AssetType assetType = GameLoad.AssetType.UISprite;
                string name = GameLoad.ResourceManager.Instance.GetAssetName(assetType, oldPath);
                GameLoad.ResourceManager.Instance.UnloadAsset(assetType, name,1);
                _imagePathDic[image] = abPath;
            }
        }
        else
        {
            _imagePathDic.Add(image,abPath);
        }
    }

    public void Clear()
    {
        var enumerator = _imagePathDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var item = enumerator.Current;
            var key = item.Key;
            //Destroy object
            if (key == null || key.gameObject == null || key.Equals(null) || key.gameObject.Equals(null))
            {
                string path = enumerator.Current.Value;
                GameLoad.AssetType assetType = GameLoad.AssetType.UISprite;
                string name = GameLoad.ResourceManager.Instance.GetAssetName(assetType, path);
                GameLoad.ResourceManager.Instance.UnloadAsset(assetType, name, 1);
                _removeImageList.Add(key);
            }
        }
        enumerator.Dispose();

        for (int i = 0; i < _removeImageList.Count; i++)
        {
            var image = _removeImageList[i];
            if (_imagePathDic.ContainsKey(image))
            {
                _imagePathDic.Remove(image);
            }
        }

        _removeImageList.Clear();
    }
}
