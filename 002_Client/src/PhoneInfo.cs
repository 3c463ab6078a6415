using GameBase.SingletonExt;
using UnityEngine;

/// <summary>
/// Dims the screen through NativeFunctionTool after a while without touches. DriveWithLua starts the count each frame
/// without a touch and stops it on a touch, when it also puts the saved brightness back.
/// </summary>
public class PhoneInfo : SingletonMonoBehaviour<PhoneInfo>
{
    // Seconds without a touch before the screen dims, and the dimmed brightness (0..255).
    private const float DIM_DELAY = 60f;
    private const int DIM_BRIGHTNESS = 25;

    private bool _counting;
    private bool _dimmed;
    private float _idleSince;

    public void StartScreenBringhtnessCall()
    {
        if (!_counting)
        {
            _counting = true;
            _idleSince = Time.realtimeSinceStartup;
        }
        else if (!_dimmed && Time.realtimeSinceStartup - _idleSince >= DIM_DELAY)
        {
            _dimmed = true;
            NativeFunctionTool.Instance.SetScreenBrightness(DIM_BRIGHTNESS);
        }
    }

    public void StopScreenBringhtnessCall()
    {
        _counting = false;
        _dimmed = false;
    }
}
