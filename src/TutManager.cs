/// <summary>
/// The tutorial's link of the chain: it passes every action on, and marks the whole tutorial
/// finished once the main part is done and the tutorial crate has been opened.
/// </summary>
public class TutManager : UFMiddleware
{
    public bool Process(UFAction action)
    {
        var context = GameContextModel.Instance;
        if (context.tut_main_is_finish && !context.tut_box)
            context.tut_all_is_finish = true;
        return true;
    }
}
