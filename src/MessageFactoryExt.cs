/// <summary>
/// Builds an incoming message object by reading the command code from bytes 4 to 7 and picking the
/// class that matches it, returning null for any unknown code.
/// </summary>
public class MessageFactoryExt
{
    public static MessageInExt execute(byte[] data)
    {
        var cmd = RenbeDor.Utils.getInt(data[4],data[5],data[6],data[7]);
        switch (cmd)
        {
            case MessageExtTags.SCE_LIST_LEVEL_RSP:
                return new RenbeDor.SCEListLevelRsp(data);
        }
        return null;
    }
}
