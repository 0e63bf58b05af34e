using System.Collections.Generic;

/// <summary>
/// An action: a type name and its props. The builder calls return the action itself, so it is made,
/// filled and dispatched in one statement.
/// </summary>
public class UFAction
{
    public string Type { get; private set; }

    public Dictionary<string, object> Props { get; private set; }

    /// <summary>
    /// Set by PriorityHigh: the dispatcher runs it ahead of the queued normal actions.
    /// </summary>
    public bool IsPriorityHigh { get; private set; }

    /// <summary>
    /// Set by NotFilter: UIRouterFilterMiddleware lets this show action pass.
    /// </summary>
    public bool IsNotFilter { get; private set; }

    public UFAction(string type)
    {
        this.Type = type;
        this.Props = new Dictionary<string, object>();
    }

    public UFAction AddProp(string key, object value)
    {
        Props[key] = value;
        return this;
    }

    public UFAction PriorityHigh()
    {
        IsPriorityHigh = true;
        return this;
    }

    public UFAction NotFilter()
    {
        IsNotFilter = true;
        return this;
    }

    public void Dispatch()
    {
        UFDispatcher.Dispatch(this);
    }
}
