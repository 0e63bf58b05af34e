/// <summary>
/// Armoury screen; WeaponStore holds what it shows.
/// </summary>
public class WeaponUIHolder : UFRootUIHolder<WeaponUIHolder>
{
    protected override string RootName
    {
        get { return "UI_weapon01"; }
    }
}
