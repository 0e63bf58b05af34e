using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the actions one at a time: the middleware chain first, then Execute of every registered
/// store. An action dispatched meanwhile waits its turn; PriorityHigh ones go ahead of the rest.
/// </summary>
public class UFDispatcher : MonoBehaviour
{
    private static UFDispatcher instance;

    private static UFMiddleware[] middlewares = new UFMiddleware[0];

    private static List<UFStore> stores = new List<UFStore>();

    private static Queue<UFAction> highActions = new Queue<UFAction>();

    private static Queue<UFAction> actions = new Queue<UFAction>();

    private static bool isRunning = false;

    /// <summary>
    /// The object that runs the coroutines; it stays when a scene loads.
    /// </summary>
    private static UFDispatcher Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("UFDispatcher").AddComponent<UFDispatcher>();
                DontDestroyOnLoad(instance);
            }
            return instance;
        }
    }

    public static void ApplyMiddleware(UFMiddleware[] chain)
    {
        middlewares = chain;
    }

    /// <summary>
    /// Joins a store to the dispatcher; a store already joined is not added again.
    /// </summary>
    public static void Register(UFStore store)
    {
        if (!stores.Contains(store))
            stores.Add(store);
    }

    /// <summary>
    /// Starts a coroutine and returns what a coroutine yields to wait for it.
    /// </summary>
    public static Coroutine RunCoroutine(IEnumerator routine)
    {
        return Instance.StartCoroutine(routine);
    }

    public static void Dispatch(UFAction action)
    {
        (action.IsPriorityHigh ? highActions : actions).Enqueue(action);
        if (!isRunning)
            RunCoroutine(Run());
    }

    private static IEnumerator Run()
    {
        isRunning = true;
        try
        {
            while (highActions.Count + actions.Count > 0)
            {
                var action = highActions.Count > 0 ? highActions.Dequeue() : actions.Dequeue();
                if (!PassChain(action))
                    continue;
                foreach (var store in stores.ToArray())
                {
                    yield return RunCoroutine(store.Execute(action));
                }
            }
        }
        finally
        {
            isRunning = false;
        }
    }

    private static bool PassChain(UFAction action)
    {
        foreach (var middleware in middlewares)
        {
            if (!middleware.Process(action))
                return false;
        }
        return true;
    }
}
