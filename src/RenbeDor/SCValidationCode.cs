/*
 * Carries the XOR key, and scan leaves this tag's body undecoded. Execute stores the key before
 * anything is sent, replaces the ping thread with a fresh one, and then sends CSClientInfo encoded
 * with the new key.
 */
namespace RenbeDor {
public class SCValidationCode : MessageIn {

	private int validationCode;
	public SCValidationCode (byte[] data) : base (data) {
		validationCode = readInt ();
	}

	public override void execute () {
		ConnectionManager.Instance.validationCode = validationCode;
		//Send client info after that
		if (RenbeDorContext.pingT != null) {
			RenbeDorContext.pingT.Exit ();
		}
		RenbeDorContext.pingT = new PingThread ();
		RenbeDorContext.pingT.Start ();
		ConnectionManager.Instance.Send (new CSClientInfo ());
	}
}
}
