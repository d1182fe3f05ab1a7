/*
 * Parses a Facebook login reply of three strings: username, password and full name. On execute it
 * stores them, with the Facebook login type, through DataManager and mirrors them into
 * RenbeDorContext.
 */
namespace RenbeDor {
public class SCFacebookLoginRsp : MessageInCore {
	string username;
	string password;
	string fullname;

	public SCFacebookLoginRsp (byte[] data) : base (data) {
		username = readUTF ();
		password = readUTF ();
		fullname = readUTF ();
	}

	public override void execute () {
	    DataManager.Instance.SaveString ("username", username);
		DataManager.Instance.SaveString ("password", password);
		DataManager.Instance.SaveInt ("usertype", RenbeDorContext.TYPE_LOGIN_FB);
		DataManager.Instance.SaveString ("fullname", fullname);

		RenbeDorContext.username = username;
		RenbeDorContext.password = password;
		RenbeDorContext.fullname = fullname;
	}
}
}
