// Stand-in for the Unity engine, which can't run here: an Animator without controller assets.
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Behaviour
{
    public string entryState = "Idle";
    public float stateLength = 1;

    Dictionary<string, object> _params = new();
    Dictionary<int, float> _weights = new();
    List<(string state, float time, string method)> _events = new();
    string _state;
    float _time;
    bool _fresh = true;

    public float speed { get; set; } = 1;
    public string currentState => _state ?? entryState;

    internal override void Cloned() => (_params, _weights, _events) = (new(_params), new(_weights), new(_events));

    public void AddEvent(string state, float time, string methodName) => _events.Add((state, time, methodName));

    public void Play(string stateName)
    {
        if (stateName != currentState) Play(stateName, 0, 0);
    }

    public void Play(string stateName, int layer, float normalizedTime) => (_state, _time, _fresh) = (stateName, normalizedTime * stateLength, true);

    public void SetBool(string name, bool value) => _params[name] = value;
    public void SetTrigger(string name) => _params[name] = true;
    public void ResetTrigger(string name) => _params[name] = false;
    public void SetInteger(string name, int value) => _params[name] = value;
    public void SetFloat(string name, float value) => _params[name] = value;
    public bool GetBool(string name) => Get<bool>(name);
    public float GetFloat(string name) => Get<float>(name);
    public int GetInteger(string name) => Get<int>(name);
    T Get<T>(string name) => _params.GetValueOrDefault(name) is T t ? t : default;
    public void SetLayerWeight(int layerIndex, float weight) => _weights[layerIndex] = weight;
    public float GetLayerWeight(int layerIndex) => _weights.GetValueOrDefault(layerIndex, layerIndex == 0 ? 1 : 0);

    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new() { state = currentState, normalizedTime = stateLength > 0 ? _time / stateLength : 1 };

    // A state lasts stateLength seconds of animator time, calls the events it reaches, then goes back to entryState.
    internal void Advance(float deltaTime)
    {
        float target = _time + deltaTime * speed;
        while (stateLength > 0)
        {
            (string state, float end, bool fresh, _fresh) = (currentState, Mathf.Min(target, stateLength), _fresh, false);
            foreach (var e in _events.ToArray())
            {
                if (e.state != state || e.time < _time || e.time > end || (e.time == _time && !fresh)) continue;
                EngineLoop.SendToAll(gameObject, e.method);
                if (_fresh || !this) return;
            }
            if (target < stateLength) break;
            target -= stateLength;
            (_state, _time, _fresh) = (entryState, 0, true);
        }
        _time = target;
    }
}

public struct AnimatorStateInfo
{
    internal string state;

    public float normalizedTime { get; internal set; }
    public bool IsName(string name) => name == state;
}
