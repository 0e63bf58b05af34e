using System;

/// <summary>
/// Marks a field that is part of a store's state, or that a holder fills from it by name.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class BindingAttribute : Attribute
{
}
