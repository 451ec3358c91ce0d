using UnityEngine;

/// <summary>
/// Root of the 2D UI; the scene assigns its canvases.
/// </summary>
public class UIRootTwoD : SingletonMonoBehavior<UIRootTwoD>
{
    public Canvas modalCanvas;
}
