using UnityEngine;

namespace GameBase.FPSExt
{
    /// <summary>The GM tools' frame counter: the frames of each second of unscaled time.</summary>
    public class FPSCounter : MonoBehaviour
    {
        public float fps;

        int _frames;
        float _since;

        void Update()
        {
            _frames++;
            _since += Time.unscaledDeltaTime;
            if (_since >= 1f)
            {
                fps = _frames / _since;
                _frames = 0;
                _since = 0f;
            }
        }
    }
}
