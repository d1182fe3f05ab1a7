/*
 * Reads the country string; execute stores it and sets isReceivedUserInfo, which lets Send pass
 * non-zero tags.
 */
namespace RenbeDor {
public class SCUserInfo : MessageIn {
	string country;
	public SCUserInfo(byte[] data): base(data) {
		country = readUTF();
	}

	public override void execute () {
		ConnectionManager.Instance.isReceivedUserInfo = true;
		RenbeDorContext.country = country;
		DataManager.Instance.SaveString("country",country);
	}
}
}
