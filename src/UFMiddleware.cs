/// <summary>
/// One link of the dispatcher's chain: it sees each action before the stores do.
/// </summary>
public interface UFMiddleware
{
    /// <summary>
    /// Returns false to stop the action: the later links and the stores never see it.
    /// </summary>
    bool Process(UFAction action);
}
