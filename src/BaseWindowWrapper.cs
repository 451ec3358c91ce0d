/// <summary>
/// Access to a window of the UI, made on first use as a scene singleton.
/// </summary>
public class BaseWindowWrapper<T> where T : SingletonMonoBehavior<T>
{
    public static T Instance
    {
        get { return SingletonMonoBehavior<T>.Instance; }
    }
}
