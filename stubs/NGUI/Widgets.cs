using UnityEngine;

// Stand-ins for NGUI's widgets: a label's text and a sprite's name, colour and fill, kept as set.
public class UILabel : MonoBehaviour
{
    public string text;

    public float alpha = 1f;

    public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;

    public Color color = Color.white;

    public float fillAmount = 1f;
}

/// <summary>
/// Stand-in for NGUI's tween base; nothing animates here.
/// </summary>
public class UITweener : MonoBehaviour
{
    public void ResetToBeginning()
    {
    }
}
