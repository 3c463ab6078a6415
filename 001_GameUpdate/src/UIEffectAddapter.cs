/*
 * Clips the particle and mesh renderers under this object to the rectangle of the nearest ancestor
 * that has a RectMask2D or Mask. It does this by writing the rectangle into _MinX, _MinY, _MaxX
 * and _MaxY on their materials every frame. Renderers are gathered once, in Start, so ones added
 * later are not clipped. Without a mask ancestor, or while inactive, the bounds are set so large
 * that nothing is clipped.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

class UIEffectAddapter : MonoBehaviour
{
    private Transform parent;
    private List<Renderer> renderers = new List<Renderer>();
    void Start()
    {
        InitRenderer();
        parent = GetFirstMaskParent(transform);
        if (parent == null)
        {
            // Only the first frame differs. Update writes ±99999 on each later frame, because
            // parent stays null.
            SetMaskRect(-100000, -100000, 100000, 100000);
        }
    }

    void Update()
    {

        if (parent != null && gameObject.activeInHierarchy)
        {
            Vector3 min, max;
            RectTransform rt = parent as RectTransform;
            if (parent.parent != null)
            {
                // Corners are the mask's local position plus its rect's extents, converted to
                // world space through the mask's parent. A mask at local x 10 with xMin -50 gives
                // local x -40 before conversion.
                min = parent.parent.TransformPoint(new Vector3(parent.localPosition.x + rt.rect.xMin, parent.localPosition.y + rt.rect.yMin, 0));
                max = parent.parent.TransformPoint(new Vector3(parent.localPosition.x + rt.rect.xMax, parent.localPosition.y + rt.rect.yMax, 0));
            }
            else
            {
                // A mask with no parent uses its rect unconverted.
                min = rt.rect.min;
                max = rt.rect.max;
            }
            SetMaskRect(min.x, min.y, max.x, max.y);
        }
        else
        {
            SetMaskRect(-99999, -99999, 99999, 99999);
        }
    }

    /// <summary>
    /// 初始化本次计算中所有要用到的Renderer
    /// </summary>
    void InitRenderer()
    {
        ParticleSystem[] particleSystems = transform.GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem ps in particleSystems)
        {
            Renderer render = ps.GetComponent<Renderer>();
            renderers.Add(render);
        }
        MeshRenderer[] meshRenderList = transform.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer meshRender in meshRenderList)
        {
            Renderer render = meshRender.GetComponent<Renderer>();
            renderers.Add(render);
        }
    }

    /// <summary>
    /// 定义剪裁范围(注意：必须在场景有特效后才可以设置)
    /// </summary>
    void SetMaskRect(float minX, float minY, float maxX, float maxY)
    {
        for (int i = 0; i < renderers.Count; i++)
        {
            Renderer render = renderers[i];
            // Reading render.material gives each renderer its own material instance, so bounds are
            // not shared through a common material.
            render.material.SetFloat("_MinX", minX);
            render.material.SetFloat("_MinY", minY);
            render.material.SetFloat("_MaxX", maxX);
            render.material.SetFloat("_MaxY", maxY);
        }
    }

    /// <summary>
    /// Walks up the hierarchy recursively. On each object RectMask2D is checked before Mask, and
    /// null is returned after the root.
    /// </summary>
    Transform GetFirstMaskParent(Transform currentTransform)
    {
        Transform parent = currentTransform.parent;
        if (parent == null)
        {
            return null;
        }
        RectMask2D rectMask = parent.GetComponent<RectMask2D>();
        if (rectMask != null)
        {
            return parent;
        }

        Mask mask = parent.GetComponent<Mask>();
        if (mask != null)
        {
            return parent;
        }

        return GetFirstMaskParent(parent);
    }



}
