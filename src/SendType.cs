/// <summary>
/// Message types carried by Send.
/// </summary>
public enum SendType
{
    HBBeansChange,
    HBWithDraw,
    HBWithDrawRecord,
    WXBindMsg,
    HBCheckRedDot,
    RemoveHBDrop,
    ShowHBTask,
    SetFlyHBTarget,
}
