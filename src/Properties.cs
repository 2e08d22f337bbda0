/// <summary>
/// Per-level mission settings; the enum lists the mission kinds in the same order as ScoreManager's
/// level keys 0 to 5.
/// </summary>
public class Properties
{
    public enum MissonType{SoloRace,GangsterChase,Tennisballs,Boxes,MonsterChase,GroundRace}


    public bool missionachived;
    public double MaxScore;
    public double minScore;
    public string missonachivemessage;
    public string missonpassmessage;
    public string missionfailmessage;
    public string missionobjective;
    public MissonType missontype;


}
