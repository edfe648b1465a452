/*
 * Round-trips one 15000 club record through NetBitStream. The fields are written in the order
 * ClubClass.SetValue reads them, and EncodeHeader frames the message. The bytes are then copied
 * into a fresh stream, whose DecodeHeader recovers the id and length before SetValue reads the
 * record back.
 */
using System;
using Xunit;

public class NetTests
{
    // A club record as the server sends it, framed, received into a fresh stream and read by the game.
    [Fact]
    public void ClubRecordWrittenAndFramedIsReadBackByClubClass()
    {
        var sent = new NetBitStream();
        sent.BeginWrite(15000);
        sent.WriteUInt(10001); sent.WriteInt(1001); sent.WriteInt(5000); sent.WriteInt(320); sent.WriteInt(600);
        sent.WriteShort(3); sent.WriteShort(2);
        sent.WriteInt(0); sent.WriteInt(1700000000); sent.WriteInt(900); sent.WriteInt(800); sent.WriteInt(0);
        sent.WriteByte(1); sent.WriteInt(0); sent.WriteShort(30); sent.WriteInt(0);
        sent.WriteString("蜀汉"); sent.WriteString("1,0,0,0,0");
        sent.WriteByte(0);
        for (int i = 0; i < 4; i++) sent.WriteInt(0);
        sent.WriteByte(0); sent.WriteByte(0);
        for (int i = 0; i < 8; i++) sent.WriteInt(0);
        sent.WriteByte(0); sent.WriteInt(0);
        sent.WriteInt(1700000100);
        for (int i = 0; i < 5; i++) sent.WriteInt(0);
        sent.WriteByte(0);
        for (int i = 0; i < 3; i++) sent.WriteInt(0);
        for (int i = 0; i < 4; i++) sent.WriteByte(0);
        sent.WriteInt(0);
        sent.WriteByte(1);
        // Encoded after the body is written, so the header's length covers the whole message, as
        // the MsgLength check expects.
        sent.EncodeHeader();

        var got = new NetBitStream();
        // Only the first Length bytes are copied, header included.
        Array.Copy(sent.BYTES, got.BYTES, sent.Length);
        got.DecodeHeader();
        var club = new ClubClass();
        club.SetValue(got);

        Assert.Equal(15000, got.MsgId);
        Assert.Equal(sent.Length, got.MsgLength);
        Assert.Equal(10001u, club.ClubID);
        Assert.Equal(1001, club.AccountID);
        Assert.Equal(320, club.YuanBao);
        Assert.Equal(30, club.Step);
        Assert.Equal("蜀汉", club.ClubName);
        Assert.Equal("1,0,0,0,0", club.PVPList);
        Assert.Equal(1700000100, club.ServerTime);
        Assert.Equal(1, club.UnionAirShopBuyStatus);
    }
}
