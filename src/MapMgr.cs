/// <summary>
/// Keeps the map being played.
/// </summary>
public class MapMgr : Singleton<MapMgr>
{
    public int CurrentMapId = 0;
}
