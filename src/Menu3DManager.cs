/// <summary>
/// Switches the menu to a screen.
/// </summary>
public static class Menu3DManager
{
    public static void Go(string screen)
    {
        new UFAction("Action_ShowWindow").AddProp("currentShow", screen).PriorityHigh().Dispatch();
    }
}
