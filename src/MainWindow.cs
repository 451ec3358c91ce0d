/// <summary>
/// The main screen.
/// </summary>
public class MainWindow : SingletonMonoBehavior<MainWindow>
{
}
