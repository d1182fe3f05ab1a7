/// <summary>
/// Base of the ext messages, those whose appId isn't 0; the header is read before subclasses read their own fields.
/// </summary>
public abstract class MessageInExt : RenbeDor.MessageIn
{
    public MessageInExt(byte[] data) : base(data)
    {
    }
}
