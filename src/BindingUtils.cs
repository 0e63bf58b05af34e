using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// Moves state between a dictionary and the [Binding] fields of an object, private ones too.
/// </summary>
public static class BindingUtils
{
    public static IEnumerable<FieldInfo> GetBindingFields(Type type)
    {
        return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(e => e.IsDefined(typeof(BindingAttribute), false));
    }

    /// <summary>
    /// Sets each [Binding] field of target that the state names.
    /// </summary>
    public static void Bind(Dictionary<string, object> state, object target)
    {
        foreach (var field in GetBindingFields(target.GetType()))
        {
            object value;
            if (state.TryGetValue(field.Name, out value))
                field.SetValue(target, value);
        }
    }

    /// <summary>
    /// Gives each null list or dictionary [Binding] field an empty one, then returns the name and
    /// value of every [Binding] field.
    /// </summary>
    public static Dictionary<string, object> CreateBindingDict(this object target)
    {
        var dict = new Dictionary<string, object>();
        foreach (var field in GetBindingFields(target.GetType()))
        {
            if (field.GetValue(target) == null && (typeof(IList).IsAssignableFrom(field.FieldType) || typeof(IDictionary).IsAssignableFrom(field.FieldType)))
                field.SetValue(target, Activator.CreateInstance(field.FieldType));
            dict[field.Name] = field.GetValue(target);
        }
        return dict;
    }
}
