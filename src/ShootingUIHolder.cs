/// <summary>
/// In-game shooting screen, in the Main scene.
/// </summary>
public class ShootingUIHolder : UFRootUIHolder<ShootingUIHolder>
{
    protected override string RootName
    {
        get { return "UI_shooting01"; }
    }
}
