/*
 * Turns pointer presses into calls of one stored action. A press released before the delay fires
 * it once, while a press held past the delay fires it at once and then every interval until
 * release or pointer exit. The pointer handlers only set flags and times, and Update decides when
 * to fire using unscaled real time.
 */
using UnityEngine.EventSystems;   

public class LongPressButton : UnityEngine.MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    private System.Action _action;

    private float _delay;

    private float _interval;

    private bool _isUpdate;

    private bool _isPress;

    private float _startPressTime;

    private float _repeatActionTime;

    void Update()
    {
        if (_isUpdate)
        {
            float delta = UnityEngine.Time.realtimeSinceStartup - _startPressTime;
            if (_isPress)
            {
                if (delta >= _delay)
                {
                    // _repeatActionTime is zeroed on each press, so the first repeat fires as soon
                    // as the delay is reached.
                    if (UnityEngine.Time.realtimeSinceStartup - _repeatActionTime >= _interval || _repeatActionTime <= 0)
                    {
                        DoAction();
                        _repeatActionTime = UnityEngine.Time.realtimeSinceStartup;
                    }
                }
            }
            else
            {
                // This branch runs once after release, and a release after the delay adds no
                // further call.
                _isUpdate = false;
                if(delta<_delay)
                {
                    DoAction();
                }
            }
        }
    }

    public System.Action AddListener(System.Action action, float delay, float interval)
    {
        _action = action;
        _delay = delay;
        _interval = interval;

        // The returned closure clears whatever action is stored at the time it runs.
        return () => { _action = null; };
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _isUpdate = true;
        _isPress = true;
        _startPressTime = UnityEngine.Time.realtimeSinceStartup;
        _repeatActionTime = 0;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _isPress = false;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        OnPointerUp(eventData);
    }

    void DoAction()
    {
        if (_action != null)
            _action();
    }
}

/// <summary>The name under which UtilsForUI adds a LongPressButton and Lua reaches it (PressButtonWrap).</summary>
public class PressButton : LongPressButton { }
