// Stand-in for the game server: in process and without game logic. Its answers are the input of
// the run: a reply is set per request path as "path key=term key=term ..." ("msg" defaults to the
// path's last segment) and is delivered on the frame after the request, as the client's network
// thread hands replies to the main thread. Terms: an integer is ErlInt (ErlLong past 32 bits), a
// word or "quoted text" is ErlString, {a,b} is ErlArray, [a,b] is ErlList.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class GameServer
{
    static readonly Dictionary<string, string> replies = new Dictionary<string, string>();
    static readonly List<(ErlKVMessage reply, Action<ErlKVMessage> deliver, int frame)> pending = new List<(ErlKVMessage, Action<ErlKVMessage>, int)>();

    /// <summary>Counts the connections: it goes up each time the connection is dropped and restored.</summary>
    public static int Session { get; private set; }

    public static bool Pending
    {
        get { return pending.Count > 0; }
    }

    public static void Reset()
    {
        replies.Clear();
        pending.Clear();
        Session = 0;
    }

    /// <summary>From now on the path is answered with this: "path key=term ...".</summary>
    public static void SetReply(string line)
    {
        line = line.Trim();
        int space = line.IndexOf(' ');
        string path = space < 0 ? line : line.Substring(0, space);
        replies[path] = space < 0 ? "" : line.Substring(space + 1);
    }

    /// <summary>Takes a request; its reply, if one is set, is delivered on the next frame.</summary>
    public static void Send(ErlKVMessage request, Action<ErlKVMessage> deliver)
    {
        string shown = "-> " + request.Cmd + Format(request);
        if (!replies.TryGetValue(request.Cmd, out string text))
        {
            Console.WriteLine(shown + "   (unanswered)");
            return;
        }
        Console.WriteLine(shown);
        var reply = new ErlKVMessage(request.Cmd);
        reply.addValue("msg", new ErlString(request.Cmd.Substring(request.Cmd.LastIndexOf('/') + 1)));
        int pos = 0;
        while (true)
        {
            SkipSpaces(text, ref pos);
            if (pos >= text.Length) break;
            int eq = text.IndexOf('=', pos);
            string key = text.Substring(pos, eq - pos);
            pos = eq + 1;
            reply.addValue(key, ParseTerm(text, ref pos));
        }
        pending.Add((reply, deliver, Player.frameCount));
    }

    /// <summary>Hands over the replies of requests made before this frame.</summary>
    public static void Deliver()
    {
        var due = pending.Where(p => p.frame < Player.frameCount).ToList();
        pending.RemoveAll(p => p.frame < Player.frameCount);
        foreach (var (reply, deliver, _) in due)
        {
            Console.WriteLine("<-" + Format(reply));
            deliver(reply);
        }
    }

    /// <summary>Drops the connection, losing the replies on their way, and restores it.</summary>
    public static void Reconnect()
    {
        pending.Clear();
        Session++;
        Console.WriteLine("connection dropped and restored");
    }

    static string Format(ErlKVMessage message)
    {
        var sb = new StringBuilder();
        foreach (var pair in message.Values) sb.Append(' ').Append(pair.Key).Append('=').Append(Format(pair.Value));
        return sb.ToString();
    }

    public static string Format(ErlType term)
    {
        if (term is ErlArray array)
        {
            string inner = string.Join(",", array.Value.Select(Format));
            return term is ErlList ? "[" + inner + "]" : "{" + inner + "}";
        }
        if (term is ErlString s && (s.Value.Length == 0 || s.Value.Any(c => " ,{}[]=\"".IndexOf(c) >= 0)))
        {
            return "\"" + s.Value + "\"";
        }
        return term.getValueString();
    }

    /// <summary>A term from its text, as in replies.</summary>
    public static ErlType Parse(string text)
    {
        int pos = 0;
        return ParseTerm(text, ref pos);
    }

    static void SkipSpaces(string text, ref int pos)
    {
        while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
    }

    static ErlType ParseTerm(string text, ref int pos)
    {
        SkipSpaces(text, ref pos);
        char c = text[pos];
        if (c == '{' || c == '[')
        {
            char close = c == '{' ? '}' : ']';
            pos++;
            var items = new List<ErlType>();
            SkipSpaces(text, ref pos);
            while (text[pos] != close)
            {
                items.Add(ParseTerm(text, ref pos));
                SkipSpaces(text, ref pos);
                if (text[pos] == ',') pos++;
                SkipSpaces(text, ref pos);
            }
            pos++;
            return c == '{' ? new ErlArray(items.ToArray()) : new ErlList(items.ToArray());
        }
        if (c == '"')
        {
            int end = text.IndexOf('"', pos + 1);
            string quoted = text.Substring(pos + 1, end - pos - 1);
            pos = end + 1;
            return new ErlString(quoted);
        }
        int start = pos;
        while (pos < text.Length && " ,{}[]".IndexOf(text[pos]) < 0) pos++;
        string word = text.Substring(start, pos - start);
        if (long.TryParse(word, out long number))
        {
            if (number >= int.MinValue && number <= int.MaxValue) return new ErlInt((int)number);
            return new ErlLong(number);
        }
        return new ErlString(word);
    }
}
