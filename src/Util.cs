using UnityEngine;

/// <summary>
/// Helpers for components and the object hierarchy.
/// </summary>
public static class Util
{
    /// <summary>
    /// The object's T, or a new one.
    /// </summary>
    public static T AddMissingComponent<T>(GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
            comp = go.AddComponent<T>();
        return comp;
    }

    /// <summary>
    /// The T on the descendant of that name, or null.
    /// </summary>
    public static T GetChildControl<T>(GameObject go, string name) where T : Component
    {
        foreach (Transform child in go.transform)
        {
            if (child.gameObject.name == name)
                return child.GetComponent<T>();
            T found = GetChildControl<T>(child.gameObject, name);
            if (found != null)
                return found;
        }
        return null;
    }
}
