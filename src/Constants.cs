/// <summary>
/// State shared between the mission scripts.
/// </summary>
public class Constants
{
    public static bool Isgameover;
}
