/// <summary>
/// Stops a show action for a screen that is not routed for the loaded scene, unless the action
/// was marked NotFilter.
/// </summary>
public class UIRouterFilterMiddleware : UFMiddleware
{
    public bool Process(UFAction action)
    {
        switch (action.Type)
        {
            case "Action_ShowWindow":
            case "Action_ShowDialog":
            case "Action_ShowDialogWithAnim":
                return action.IsNotFilter || UIRouter.Instance.IsRouted(action.Props["currentShow"] as string);
        }
        return true;
    }
}
