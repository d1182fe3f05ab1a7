/*
 * Parses a server message whose body is a single int.
 */
namespace RenbeDor {
public class SCOnOffAdmob : MessageInCore {
	int onOffAdmob;

	public SCOnOffAdmob (byte[] data) : base (data) {
		onOffAdmob = readInt ();
	}

	public override void execute () {
	}
}
}
