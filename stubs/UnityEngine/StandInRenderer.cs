// Stand-in of the engine's renderer: no pixels; meshes are built and kept, and shown texts are printed as [screen] lines.
using System;
using UnityEngine.StandIn;

namespace UnityEngine.UI
{
    /// <summary>
    /// At the end of each frame: OnPopulateMesh for each active graphic marked dirty (the vertices are
    /// kept), then one line "[screen] &lt;path&gt;: &lt;text&gt;" for each active, visible Text that
    /// became visible or changed since the last frame (line breaks written as \n).
    /// </summary>
    internal static class StandInRenderer
    {
        internal static bool s_rebuilding;
        static readonly VertexHelper s_helper = new VertexHelper();

        internal static void Render()
        {
            MonoBehaviour[] all = Loop.s_behaviours.ToArray();
            s_rebuilding = true;
            foreach (MonoBehaviour b in all)
            {
                Graphic g = b as Graphic;
                if (g == null || !g.m_dirty || !g.isActiveAndEnabled) continue;
                try
                {
                    g.Rebuild(s_helper);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            s_rebuilding = false;
            foreach (MonoBehaviour b in all)
            {
                Text t = b as Text;
                if (t == null) continue;
                string shown = t.isActiveAndEnabled && t.color.a > 0 && t.text.Length > 0 ? t.text : null;
                if (shown != null && shown != t.m_shown) Console.WriteLine("[screen] " + Engine.PathOf(t.gameObject) + ": " + shown.Replace("\n", "\\n"));
                t.m_shown = shown;
            }
        }
    }
}
