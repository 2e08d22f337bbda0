/// <summary>
/// Three label strings that prefix a level's mission lines.
/// </summary>
public class MissonScores
{
    
    public string message1;
    public string message2;
    public string message3;
}
