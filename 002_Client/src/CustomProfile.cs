/*
 * Collects nested per-frame timings of named code sections with Stopwatch and formats the last
 * finished frame as text. The compiler removes calls to BeginProfile, EndProfile and EndFrame
 * unless DEBUG_MENU is defined. All methods also do nothing while disableCustomProfile is true,
 * which is its initial value. Each BeginProfile must be matched by an EndProfile within the frame,
 * and EndFrame must be called once per frame to move the results into lastResults and return
 * Section objects to the pool. GetProfileResult reads only lastResults.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;

public static class CustomProfile
{
    //声明宏定义方法

    [Conditional(CONDITION_DEFINE)]
    public static void BeginProfile(string name)
    {
        if (disableCustomProfile)
        {
            return;
        }
        sectioNames.Push(name);
        Section section = GetSection(name);
        // Stack depth gives the indent level: an outermost section gets 0, and one begun inside it
        // gets 1.
        section.level = sectioNames.Count - 1;
        if (section.watch == null)
        {
            section.watch = new Stopwatch();
        }
        // Start without Reset continues the watch, so a name begun several times in one frame
        // accumulates its total.
        section.watch.Start();
    }

    [Conditional(CONDITION_DEFINE)]
    public static void EndProfile()
    {
        if (disableCustomProfile)
        {
            return;
        }
        if (sectioNames.Count == 0)
        {
            GameLogManager.Instance.LogError("Custom_Log_Default", "Stack error in profile!");
            return;
        }
        string name = sectioNames.Pop();
        Section section = GetSection(name);
        // Stops whichever section is on top of the stack, so nested sections must be closed
        // innermost first.
        section.watch.Stop();
    }

    [Conditional(CONDITION_DEFINE)]
    public static void EndFrame()
    {
        if (disableCustomProfile)
        {
            return;
        }
        
        lastResults.Clear();
        pools.Clear();
        if (sectioNames.Count > 0)
        {
            GameLogManager.Instance.LogError("Custom_Log_Default", "Stack error in profile!");
            sectioNames.Clear();
        }
        for (int i = 0; i < sectionHistroy.Count; i++)
        {
            Section section;
            string key = sectionHistroy[i];
            if (sections.TryGetValue(key, out section))
            {
                long tick = section.watch.ElapsedTicks;
                // Packs the ticks into the low 32 bits and the level into the high 32 bits.
                // Example: level 2 and 5000 ticks give 5000 | (2 << 32) = 8589939592.
                lastResults.Add(key, tick | ((long)section.level << 32));
                pools.AddFirst(section);
            }
            else
            {
                // Names seen in earlier frames but not in this one are still listed, with 0.
                lastResults.Add(key, 0);
            }
        }
        // Sections were returned to pools above and are cleared from the map here, so the next
        // frame's GetSection resets and reuses them.
        sections.Clear();
    }

    public static string GetProfileResult()
    {
        if (disableCustomProfile)
        {
            return string.Empty;
        }
        
        StringBuilder sb = new StringBuilder();
        sb.Append("\n");
        Dictionary<string, long>.Enumerator enumerator = lastResults.GetEnumerator();
        while (enumerator.MoveNext())
        {
            // Unpacks the value from EndFrame. Example: 8589939592 gives level 2, so two "--"
            // prefixes, and tick 5000, printed as 0.500.
            long level = enumerator.Current.Value >> 32;
            for (int i = 0; i < level; i++)
            {
                sb.Append("--");
            }
            int tick = (int)enumerator.Current.Value;
            float time = tick * 0.0001f;
            sb.AppendFormat("[{0}]:{1}ms\n", enumerator.Current.Key, time.ToString("f3"));
        }
        return sb.ToString();
    }

    private static Section GetSection(string name)
    {
        Section section;
        // Within a frame a name maps to one Section, created or taken from the pool on its first
        // BeginProfile.
        if (sections.TryGetValue(name, out section))
        {
            return section;
        }
        if (pools.Count > 0)
        {
            section = pools.First.Value;
            section.watch.Reset();
            sections.Add(name, section);
            pools.RemoveFirst();
        }
        else
        {
            section = new Section();
            sections.Add(name, section);
        }

        // Keeps every name ever profiled, in first-use order, and is never cleared here; this is
        // why EndFrame reports zeros for absent names.
        if (!sectionHistroy.Contains(name))
        {
            sectionHistroy.Add(name);
        }
        return section;
    }

    public static bool disableCustomProfile = true;
    //设置开关，是否记录发送的消息
    public static bool writeCustomLog = false;

    private class Section
    {
        private float time;
        public Stopwatch watch;
        public int level;
    }

    private const string CONDITION_DEFINE = "DEBUG_MENU";

    private static LinkedList<Section> pools = new LinkedList<Section>();
    private static Dictionary<string, Section> sections = new Dictionary<string, Section>();
    private static Stack<string> sectioNames = new Stack<string>();

    private static Dictionary<string, long> lastResults = new Dictionary<string, long>();        
    private static List<string> sectionHistroy = new List<string>();
}
