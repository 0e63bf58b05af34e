/*
 * Gives the store that Exit1UIHolder listens to an empty initial state, and adds no action
 * handling of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class Exit1Store : UFStore<Exit1Store>
{
    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
