using UnityEngine;

/// <summary>
/// Small random helpers.
/// </summary>
public static class ToolMgr
{
    public static bool RangeTrueOrFalse()
    {
        return Random.Range(0, 2) == 0;
    }
}
