/// <summary>
/// Window that offers a red packet reward.
/// </summary>
public class HBRewardWindow : SingletonMonoBehavior<HBRewardWindow>
{
    public HBConfig config;

    public void ShowWindow(HBConfig _config)
    {
        config = _config;
        gameObject.SetActive(true);
    }
}
