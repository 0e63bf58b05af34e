/// <summary>
/// Tween that stretches a widget, used to pulse the add-skill-point button.
/// </summary>
public class TweenUIStretch : UITweener
{
}
