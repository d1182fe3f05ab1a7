/// <summary>
/// Command codes where a response sets bit 28 on its request code, so response 1 becomes 268435457.
/// </summary>
public class MessageExtTags
{   
    public const int CSE_GET_LIST_LEVEL = 1;
    public const int SCE_LIST_LEVEL_RSP = (1 << 28) | CSE_GET_LIST_LEVEL;
}
