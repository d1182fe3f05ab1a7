/// <summary>
/// A plain record holding the fields read for one level entry.
/// </summary>
public class LevelItem
{
    public int ownerId;
    public string ownerFBId;
    public int level;
    public int limitMove;
    public string data;
    public int numLike;
    public int numComment;
    public int score;
}
