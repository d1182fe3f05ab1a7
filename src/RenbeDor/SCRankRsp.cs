/*
 * Parses a ranking reply: the player's own row and rank, then a count followed by that many rows.
 */
using UnityEngine;
using System.Collections;

namespace RenbeDor {
public class SCRankRsp : MessageInCore {
	public RankItem youItem;
	public int youRank;
	public ArrayList rankItems = new ArrayList ();

	public SCRankRsp (byte[] data) : base (data) {
		// C# evaluates arguments left to right, so the reads happen in wire order: int, string,
		// string, int.
		youItem = new RankItem (readInt (), readUTF (), readUTF (), readInt ());
		youRank = readInt ();
		
		int total = readInt ();
		for (int i = 0; i < total; i++) {
			RankItem item = new RankItem (readInt (), readUTF (), readUTF (), readInt ());
			rankItems.Add (item);
		}
	}

	public override void execute () {
		Debug.Log("SCRankRsp");
	}
}
}
