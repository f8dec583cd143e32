// Stand-in for NGUI, the UI toolkit the screens are built with: labels, sprites, a progress bar and
// NGUITools.AddChild. Not NGUI's code: written from what the game's files call.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text { get; set; } = string.Empty;
}

public class UISprite : MonoBehaviour
{
    public string spriteName { get; set; } = string.Empty;
    public Color color { get; set; } = new Color(1, 1, 1, 1);
}

public class UIProgressBar : MonoBehaviour
{
    public float value { get; set; }
}

public static class NGUITools
{
    /// <summary>A clone of the prefab under parent, at the parent's origin.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject child = Object.Instantiate(prefab);
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(0, 0, 0);
        child.transform.localScale = new Vector3(1, 1, 1);
        return child;
    }
}
