using UnityEngine;

namespace GameBase.FPSExt
{
    /// <summary>The frame counter DriveWithLua adds; no code reads a frame rate from it, so it keeps none.</summary>
    public class FPSCounter : MonoBehaviour
    {
    }
}
