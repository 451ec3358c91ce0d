/// <summary>
/// Window that shows a short message to the player.
/// </summary>
public class MsgTipWindow : SingletonMonoBehavior<MsgTipWindow>
{
    public string msg;

    public void ShowTip(string _msg)
    {
        msg = _msg;
        gameObject.SetActive(true);
    }
}
