using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A store: it handles actions in Execute and emits its state to the listeners, the holders that
/// draw it. The state is the init state overlaid by the store's [Binding] fields.
/// </summary>
public abstract class UFStore
{
    private Dictionary<string, object> initState;

    private List<Func<Dictionary<string, object>, IEnumerator>> listeners = new List<Func<Dictionary<string, object>, IEnumerator>>();

    /// <summary>
    /// Joins the dispatcher (once) and takes the init state.
    /// </summary>
    public void Registered()
    {
        if (initState == null)
            initState = GetInitState();
        UFDispatcher.Register(this);
    }

    public virtual IEnumerator Execute(UFAction action)
    {
        yield break;
    }

    public abstract Dictionary<string, object> GetInitState();

    /// <summary>
    /// A listener already added is kept once: holders add theirs again on every scene load.
    /// </summary>
    public void AddChangeListener(Func<Dictionary<string, object>, IEnumerator> listener)
    {
        if (!listeners.Contains(listener))
            listeners.Add(listener);
    }

    /// <summary>
    /// Runs each listener with the current state, one after another.
    /// </summary>
    public Coroutine EmitChange()
    {
        return UFDispatcher.RunCoroutine(Emit());
    }

    private IEnumerator Emit()
    {
        if (initState == null)
            initState = GetInitState();
        var state = new Dictionary<string, object>(initState);
        foreach (var field in BindingUtils.GetBindingFields(GetType()))
        {
            state[field.Name] = field.GetValue(this);
        }
        foreach (var listener in listeners.ToArray())
        {
            yield return UFDispatcher.RunCoroutine(listener(state));
        }
    }
}

/// <summary>
/// A store of type T, with its one Instance.
/// </summary>
public abstract class UFStore<T> : UFStore where T : UFStore<T>, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
                instance = new T();
            return instance;
        }
    }
}
