/*
 * Builds the tag-0 outgoing message that identifies the client: app id, version, platform string,
 * credentials, type, IMEI, device info and screen size, written after the header in that order.
 */
namespace RenbeDor
{
    public class CSClientInfo : MessageOutCore
    {

        public CSClientInfo()
        {
            tag = 0;
            writeHeader();
            writeInt(RenbeDorContext.appId);
            writeInt(RenbeDorContext.version);
            writeUTF("android");
            writeUTF(RenbeDorContext.username);
            writeUTF(RenbeDorContext.password);
            writeInt(RenbeDorContext.type);
            writeUTF(RenbeDorContext.imei);
            writeUTF(RenbeDorContext.deviceInfo);
            writeInt(RenbeDorContext.screenWidth);
            writeInt(RenbeDorContext.screenHeight);
        }
    }
}
