// Plain stand-in of the game server for this project, not the server itself: it listens on 127.0.0.1 at the port
// RenbeDorSettings names, sends SC_VALIDATION_CODE to a client that connects, prints the client's frames, answers
// CS_CLIENT_INFO with SC_USER_INFO (the country from its command line) and CS_PING_REQ with SC_PING_RSP, and sends
// the client every server message typed on its input: TAG APPID FIELD..., a field i:INT, l:LONG or s:TEXT
// (s:"TEXT WITH SPACES").
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using RenbeDor;

public static class Server
{
    static string country = "VN";
    static Stream client;
    static int clientCode;

    public static void Main(string[] args)
    {
        if (args.Length > 0) country = args[0];
        TcpListener listener = new TcpListener(IPAddress.Loopback, RenbeDorSettings.ServerPort);
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + RenbeDorSettings.ServerPort);
        new Thread(() => { while (true) Serve(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                SendTyped(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    /// <summary>
    /// Greets a client with its validation code, then reads its frames on a thread of its own; the newest client is the
    /// one typed messages go to.
    /// </summary>
    static void Serve(TcpClient tcp)
    {
        Stream stream = tcp.GetStream();
        int code = System.Random.Shared.Next(1, 256);
        lock (typeof(Server))
        {
            client = stream;
            clientCode = code;
            stream.Write(Encode(0, MessageTags.SC_VALIDATION_CODE, 0, code));
        }
        Console.WriteLine("client connected, validation code " + code);
        new Thread(() =>
        {
            try
            {
                while (true) Answer(stream, code, ReadFrame(stream, code));
            }
            catch (Exception)
            {
                Console.WriteLine("client gone");
            }
        }) { IsBackground = true }.Start();
    }

    static void Answer(Stream stream, int code, ClientFrame frame)
    {
        Console.WriteLine(frame);
        lock (typeof(Server))
        {
            if (frame.getTag() == MessageTags.CS_CLIENT_INFO) stream.Write(Encode(code, MessageTags.SC_USER_INFO, 0, country));
            if (frame.getTag() == MessageTags.CS_PING_REQ) stream.Write(Encode(code, MessageTags.SC_PING_RSP, 0, frame.time));
        }
    }

    static void SendTyped(string line)
    {
        MatchCollection words = Regex.Matches(line, "[ils]:\"[^\"]*\"|\\S+");
        if (words.Count == 0) return;
        if (words.Count < 2) throw new ArgumentException("TAG APPID FIELD..., a field i:INT, l:LONG or s:TEXT");
        var tag = typeof(MessageTags).GetField(words[0].Value) ?? typeof(MessageExtTags).GetField(words[0].Value);
        List<object> fields = new List<object>();
        for (int i = 2; i < words.Count; i++)
        {
            string word = words[i].Value, value = word.Substring(2).Trim('"');
            fields.Add(word[0] == 'i' ? int.Parse(value) : word[0] == 'l' ? long.Parse(value) : word[0] == 's' && word[1] == ':' ? value : throw new ArgumentException("no field " + word));
        }
        lock (typeof(Server))
        {
            if (client == null) throw new InvalidOperationException("no client");
            client.Write(Encode(clientCode, tag != null ? (int)tag.GetRawConstantValue() : int.Parse(words[0].Value), int.Parse(words[1].Value), fields.ToArray()));
        }
    }

    /// <summary>
    /// A server frame: 6 header ints (length, tag, appId, status, mSequence, sSequence), then the fields (int, long or
    /// string), every byte from index 4 on XORed with the code's low byte; code 0 leaves it plain.
    /// </summary>
    public static byte[] Encode(int code, int tag, int appId, params object[] fields)
    {
        List<byte> bytes = new List<byte>();
        foreach (int header in new[] { 0, tag, appId, 0, 0, 0 }) bytes.AddRange(Utils.toBytes(header));
        foreach (object field in fields) bytes.AddRange(field is int i ? Utils.toBytes(i) : field is long l ? Utils.toBytes(l) : Utils.toBytes((string)field));
        byte[] frame = bytes.ToArray();
        Utils.toBytes(frame.Length).CopyTo(frame, 0);
        for (int i = 4; i < frame.Length; i++) frame[i] ^= (byte)code;
        return frame;
    }

    /// <summary>
    /// Reads one client frame, undoing the XOR with the code's low byte.
    /// </summary>
    public static ClientFrame ReadFrame(Stream stream, int code)
    {
        byte[] head = new byte[4];
        stream.ReadExactly(head);
        byte[] frame = new byte[Utils.getInt(head[0], head[1], head[2], head[3])];
        head.CopyTo(frame, 0);
        stream.ReadExactly(frame, 4, frame.Length - 4);
        for (int i = 4; i < frame.Length; i++) frame[i] ^= (byte)code;
        return new ClientFrame(frame);
    }
}

/// <summary>
/// A client frame, read with the client's own MessageIn: 7 header ints (the last the checksum), then the fields.
/// </summary>
public class ClientFrame : MessageIn
{
    public readonly string text;
    public readonly long time;

    public ClientFrame(byte[] data) : base(data)
    {
        readInt();
        text = "frame " + getTag() + ", " + getLength() + " bytes";
        if (getTag() == MessageTags.CS_CLIENT_INFO)
        {
            text = "CS_CLIENT_INFO appId " + readInt() + ", version " + readInt() + ", " + readUTF() + ", username '" + readUTF()
                + "', password '" + readUTF() + "', type " + readInt() + ", imei " + readUTF() + ", " + readUTF()
                + ", screen " + readInt() + "x" + readInt();
        }
        else if (getTag() == MessageTags.CS_PING_REQ)
        {
            time = readLong();
            text = "CS_PING_REQ time " + time;
        }
    }

    public override void execute()
    {
    }

    public override string ToString() => text;
}
