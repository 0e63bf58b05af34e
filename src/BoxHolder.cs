/// <summary>
/// Crate opening screen.
/// </summary>
public class BoxHolder : UFRootUIHolder<BoxHolder>
{
    protected override string RootName
    {
        get { return "UI_box01"; }
    }
}
