/*
 * Parses a level-list response into LevelItem objects by reading a type, a count, then that many
 * entries in order; execute only logs.
 */
using UnityEngine;
using System.Collections;


namespace RenbeDor
{
	public class SCEListLevelRsp:MessageInExt
	{
		int type;
        /// <summary>
        /// Holds the parsed LevelItem objects in the order they were read.
        /// </summary>
        ArrayList levelItems = new ArrayList();
		public SCEListLevelRsp (byte[] data):base(data)
		{
            type = readInt();
            int numLevel = readInt();
            // Each read must follow the wire order exactly, and a count of zero leaves the list
            // empty.
            for (int i = 0; i < numLevel; i++)
            {
                LevelItem item = new LevelItem();
                item.ownerId = readInt();
                item.ownerFBId = readUTF();
                item.data = readUTF();
                item.limitMove = readInt();
                item.data = readUTF();
                item.numLike = readInt();
                item.numComment = readInt();
                item.score = readInt();
                levelItems.Add(item);
            }


		}

		public override void execute ()
		{
            Debug.Log("SCEListLevelRsp");
		}
	}
}
