using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

/// <summary>
/// An effect on the UI. Play shows its object and starts its clock; after duration seconds (none: until Stop) it
/// hides again and calls the functions given to AddOnFinish. Stop hides it without calling them.
/// </summary>
public class UIEffect : MonoBehaviour
{
    public string effectName;
    public float duration;

    private List<LuaFunction> _onFinish = new List<LuaFunction>();
    private float _playTime = -1;

    public void AddOnFinish(LuaFunction func)
    {
        _onFinish.Add(func);
    }

    public void Play()
    {
        gameObject.SetActive(true);
        _playTime = 0;
    }

    public void Stop()
    {
        _playTime = -1;
        gameObject.SetActive(false);
    }

    public void DestroySelf()
    {
        Destroy(gameObject);
    }

    void Update()
    {
        if (_playTime < 0 || duration <= 0)
            return;
        _playTime += Time.deltaTime;
        if (_playTime < duration)
            return;
        Stop();
        foreach (LuaFunction func in _onFinish.ToArray())
            func.Call();
    }
}
