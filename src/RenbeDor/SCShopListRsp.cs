/*
 * Reads nothing past the header, so its three lists stay empty; execute passes the message to
 * RenbeDorMain.ShowTopup.
 */
using System.Collections;

namespace RenbeDor {
public class SCShopListRsp : MessageInCore {

public ArrayList smsItems = new ArrayList ();
public ArrayList cardItems = new ArrayList ();
public ArrayList inappItems = new ArrayList ();

public SCShopListRsp (byte[] data) : base (data) {
}

public override void execute () {
	RenbeDorMain.Instance.ShowTopup (this);
}
}
}
