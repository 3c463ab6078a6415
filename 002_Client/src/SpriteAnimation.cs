/*
 * Plays a frame animation on the Image by building sprite names from a format string and an index
 * and handing each name to SpriteManager. Init must run before Play. Update accumulates frame time
 * and switches frames only when the frame number changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimation : MonoBehaviour
{
    Image _image;

    string _nameFormat;

    int _beginIndex;

    int _endIndex;

    float _rate;

    bool _isPlay;

    int _addIndex;

    float _mDelta;

    void Awake()
    {
        _image = GetComponent<Image>();
    }

    void Update()
    {
        if (_isPlay)
        {
            _mDelta += Time.deltaTime;
            // At 10 fps (_rate 0.1), 0.25 s accumulated gives frame 3, which is shown as index
            // _beginIndex + 2.
            var index = Mathf.CeilToInt(_mDelta / _rate);
            if (_addIndex != index)
            {
                _addIndex = index;
                SetIndex(_beginIndex + _addIndex - 1);
            }
        }
    }

    public void Init(string nameFormat, int beginIndex, int endIndex, float framePerSecond)
    {
        _nameFormat = nameFormat;
        _beginIndex = beginIndex;
        _endIndex = endIndex;
        _rate = 1.0f / framePerSecond;
        Reset();
    }

    public void Play()
    {
        _isPlay = true;
    }

    public void Pause()
    {
        _isPlay = false;
    }

    public void Reset()
    {
        _isPlay = false;
        _mDelta = 0;
        SetIndex(_beginIndex);

    }

    private void SetIndex(int index)
    {
        // Reaching _endIndex shows the last frame and restarts timing, so the next update begins
        // again at _beginIndex and playback loops.
        if (index >= _endIndex)
        {
            _mDelta = 0;
            index = _endIndex;
        }

        string name = string.Format(_nameFormat, index);
        SpriteManager.Instance.SetImage(_image, name, false);
    }
}
