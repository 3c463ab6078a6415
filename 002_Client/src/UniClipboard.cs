/*
 * Static clipboard facade that lazily creates and caches one IBoard on first use. Both the getter
 * and SetText/GetText go through it.
 */
using UnityEngine;

public class UniClipboard
{
    private static IBoard _board;

    private static IBoard board
    {
        get
        {
            if (_board == null)
            {
                // Always constructs AndroidBoard; EditorBoard is declared here but never created
                // by this getter.
                _board = new AndroidBoard();
            }
            return _board;
        }
    }

    public static void SetText(string str)
    {
        board.SetText(str);
    }

    public static string GetText()
    {
        return board.GetText();
    }
}

internal class EditorBoard : IBoard
{
    public void SetText(string str)
    {
        GUIUtility.systemCopyBuffer = str;
    }

    public string GetText()
    {
        return GUIUtility.systemCopyBuffer;
    }
}

internal class AndroidBoard : IBoard
{
    /// <summary>
    /// The Java class handle is created when AndroidBoard is constructed, which happens on the
    /// first clipboard call.
    /// </summary>
    AndroidJavaClass cb = new AndroidJavaClass("jp.ne.donuts.uniclipboard.Clipboard");

    public void SetText(string str)
    {
        // Logs the full text being copied.
        Debug.Log("Set Text At AndroidBoard: " + str);
        cb.CallStatic("setText", str);
    }

    public string GetText()
    {
        return cb.CallStatic<string>("getText");
    }
}
