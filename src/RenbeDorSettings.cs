/// <summary>
/// The game's id and where its server is: the server stand-in on this machine. A host or test may point it elsewhere
/// before RenbeDorMain's Init.
/// </summary>
public class RenbeDorSettings
{
    public static int GameId = 3;
    public static string ServerIP = "127.0.0.1";
    public static int ServerPort = 9339;
}
