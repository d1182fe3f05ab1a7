/*
 * Checks the byte layout of client and server frames and MikadoBorder's crossing test without
 * building a scene. The assembly attribute turns off parallel test runs, as every test class
 * shares statics such as ConnectionManager.Instance.validationCode.
 */
using RenbeDor;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The rules the other jobs rest on: the protocol's framing and the sticks' crossing test.
/// </summary>
public class ProtocolTests
{
    [Fact]
    public void ClientBytesCarryLengthTagAndFieldsXoredFromByteFour()
    {
        ConnectionManager.Instance.validationCode = 0x1A5;
        byte[] bytes = new CSSimple(MessageTags.CS_RANK_REQ, "top", 7).toBytes();
        ConnectionManager.Instance.validationCode = 0;

        // 37 bytes: seven 4-byte header ints, a 2-byte length, 3 UTF-8 bytes of "top" and the
        // 4-byte 7.
        Assert.Equal(7 * 4 + 2 + 3 + 4, bytes.Length);
        Assert.Equal(bytes.Length, Utils.getInt(bytes[0], bytes[1], bytes[2], bytes[3]));
        // Only the low byte of 0x1A5, 0xA5, is applied, and the length in bytes 0 to 3 is left
        // plain.
        for (int i = 4; i < bytes.Length; i++) bytes[i] ^= 0xA5;
        Assert.Equal(MessageTags.CS_RANK_REQ, Utils.getInt(bytes[4], bytes[5], bytes[6], bytes[7]));
        Assert.Equal(3, Utils.getShort(bytes[28], bytes[29]));
        Assert.Equal("top", System.Text.Encoding.UTF8.GetString(bytes, 30, 3));
        Assert.Equal(7, Utils.getInt(bytes[33], bytes[34], bytes[35], bytes[36]));
    }

    [Fact]
    public void ServerFrameReadsBackThroughMessageFactory()
    {
        ConnectionManager.Instance.validationCode = 0x42;
        byte[] frame = Server.Encode(0x42, MessageTags.SC_RANK_RSP, 0, 1, "ann", "Ann", 90, 4, 1, 0, "bob", "Bob", 120);
        // Undoes the xor applied under 0x42 so MessageFactory.execute reads plain bytes.
        for (int i = 4; i < frame.Length; i++) frame[i] ^= 0x42;
        ConnectionManager.Instance.validationCode = 0;

        SCRankRsp rank = Assert.IsType<SCRankRsp>(MessageFactory.execute(frame));
        Assert.Equal(frame.Length, rank.getLength());
        Assert.Equal("Ann", rank.youItem.fullname);
        Assert.Equal(90, rank.youItem.score);
        Assert.Equal(4, rank.youRank);
        RankItem bob = (RankItem)Assert.Single(rank.rankItems);
        Assert.Equal("bob", bob.username);
        Assert.Equal(120, bob.score);
    }

    /// <summary>
    /// Turn 0 points the 100-unit stick along +z, 90 along +x.
    /// </summary>
    static MikadoBorder Stick(float x, float y, float z, float turn) =>
        new MikadoBorder(new Vector3(x, y, z), Quaternion.Euler(0, turn, 0) * new Vector3(0, 0, 100));

    [Fact]
    public void CrossingSticksAreOverOrUnderByHeight()
    {
        Assert.Equal(MikadoBorder.SEC_OVER, Stick(0, 3, 0, 0).GetSecState(Stick(0, 1, 0, 90)));
        Assert.Equal(MikadoBorder.SEC_UNDER, Stick(0, 1, 0, 0).GetSecState(Stick(0, 3, 0, 90)));
        // Equal heights resolve as under; parallel or distant sticks don't cross.
        Assert.Equal(MikadoBorder.SEC_UNDER, Stick(0, 2, 0, 0).GetSecState(Stick(0, 2, 0, 45)));
        Assert.Equal(MikadoBorder.SEC_NO, Stick(0, 3, 0, 0).GetSecState(Stick(5, 1, 0, 0)));
        Assert.Equal(MikadoBorder.SEC_NO, Stick(0, 3, 0, 0).GetSecState(Stick(20, 1, 0, 90)));
    }
}
