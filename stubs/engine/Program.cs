// Stand-in for the AI engine program search_engine/TexasHold'emPoker.exe that WebForm1 starts (the real one
// can't be had). It connects twice to the page on 127.0.0.1:10002, plays the AI's side of each hand from its own
// cards and the board, and judges showdowns and all-ins: "1" the AI wins, "-1" the player wins, "0" a tie.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

class Program
{
    const int Stack = 19200;
    // the page sends its messages with no separator, so two may come in one read
    static readonly Regex Message = new Regex(@"preflop\|(SMALL|BIG)BLIND\|(<\d+,\d+>){2}|(flop|turn|river)\|(<\d+,\d+>)+" +
        @"|(allin|showdown)\|(<\d+,\d+>){2}\|(<\d+,\d+>){2}\|(<\d+,\d+>){5}\*?|raise -?\d+|check|call|fold|allin");
    static readonly Random random = new Random();
    static List<int[]> hole = new List<int[]>(), board = new List<int[]>();
    static bool smallBlind, checkedThisRound;
    static int myBet, opponentBet;

    static void Main()
    {
        Socket showdown = Connect();
        Thread.Sleep(1500); // the page places one connection a second: the first becomes its socketclient[0]
        Socket play = Connect();
        new Thread(() => Serve(showdown)) { IsBackground = true }.Start();
        Serve(play);
    }

    static Socket Connect()
    {
        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        socket.Connect("127.0.0.1", 10002);
        return socket;
    }

    static void Serve(Socket socket)
    {
        byte[] buffer = new byte[2048];
        int length;
        while ((length = socket.Receive(buffer)) > 0)
        {
            foreach (Match message in Message.Matches(Encoding.ASCII.GetString(buffer, 0, length)))
            {
                string answer = Answer(message.Value);
                if (answer == null)
                    continue;
                Thread.Sleep(300); // the page clears its last message just after it sends: answer after that
                socket.Send(Encoding.ASCII.GetBytes(answer));
            }
        }
    }

    static string Answer(string message)
    {
        string[] part = message.Split('|');
        switch (part[0])
        {
            case "preflop":
                smallBlind = part[1] == "SMALLBLIND";
                hole = Cards(part[2]);
                board = new List<int[]>();
                myBet = smallBlind ? 50 : 100;
                opponentBet = smallBlind ? 100 : 50;
                checkedThisRound = false;
                return smallBlind ? Move() : null;
            case "flop":
            case "turn":
            case "river":
                board.AddRange(Cards(part[1]));
                checkedThisRound = false;
                return smallBlind ? null : Move();
            case "allin":
            case "showdown":
                if (part.Length == 4)
                    return Math.Sign(Score(Cards(part[1] + part[3])).CompareTo(Score(Cards(part[2] + part[3])))).ToString();
                opponentBet = Stack;
                return Move();
            case "check":
                return checkedThisRound ? null : Move();
            case "call":
                opponentBet = myBet;
                return null;
            case "fold":
                return null;
            default:
                opponentBet += int.Parse(message.Substring(6));
                return Move();
        }
    }

    static string Move()
    {
        int owe = opponentBet - myBet, chips = Stack - myBet;
        List<int[]> cards = hole.Concat(board).ToList();
        double strength = (Score(cards) >> 20) / 4.0 + 0.25 + cards.Max(c => c[1]) / 52.0 + random.NextDouble() * 0.4 - 0.2;
        if (strength > 0.7 && chips > owe && opponentBet < Stack)
        {
            int raise = Math.Min(chips, owe + 100 * random.Next(1, 5));
            myBet += raise;
            return raise == chips || strength > 0.95 ? Allin() : "raise " + raise;
        }
        if (owe <= 0)
        {
            checkedThisRound = true;
            return "check";
        }
        if (strength < 0.2 + 0.4 * owe / chips)
            return "fold";
        myBet = Math.Min(Stack, opponentBet);
        return "call";
    }

    static string Allin()
    {
        myBet = Stack;
        return "allin";
    }

    static List<int[]> Cards(string text)
    {
        return Regex.Matches(text, @"<(\d+),(\d+)>").Cast<Match>()
            .Select(m => new[] { int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value) }).ToList();
    }

    // the best five of the cards as one number: the hand's rank (0 high card to 8 straight flush), then five ranks
    static long Score(List<int[]> cards)
    {
        List<int> ranks = cards.Select(c => c[1]).ToList();
        List<int> flush = cards.GroupBy(c => c[0]).Where(g => g.Count() >= 5).Select(g => g.Select(c => c[1]).ToList()).FirstOrDefault();
        List<IGrouping<int, int>> groups = ranks.GroupBy(r => r).OrderByDescending(g => g.Count()).ThenByDescending(g => g.Key).ToList();
        int[] ordered = groups.SelectMany(g => g).ToArray();
        int first = groups[0].Key, second = groups.Count > 1 ? groups[1].Key : -1, pairs = groups.Count(g => g.Count() == 2);
        int kicker = ranks.Where(r => r != first && r != second).DefaultIfEmpty(-1).Max();
        if (flush != null && Straight(flush) >= 0)
            return Key(8, Straight(flush));
        if (groups[0].Count() == 4)
            return Key(7, first, ranks.Where(r => r != first).DefaultIfEmpty(-1).Max());
        if (groups[0].Count() == 3 && groups.Skip(1).Any(g => g.Count() >= 2))
            return Key(6, first, second);
        if (flush != null)
            return Key(5, flush.OrderByDescending(r => r).ToArray());
        if (Straight(ranks) >= 0)
            return Key(4, Straight(ranks));
        if (groups[0].Count() == 3)
            return Key(3, ordered);
        if (pairs >= 2)
            return Key(2, first, second, kicker);
        return Key(pairs, ordered);
    }

    // the highest card of the best straight, or -1; the ace (12) also stands below the 2
    static int Straight(List<int> ranks)
    {
        for (int high = 12; high >= 3; high--)
            if (Enumerable.Range(high - 4, 5).All(r => ranks.Contains(r < 0 ? 12 : r)))
                return high;
        return -1;
    }

    static long Key(int hand, params int[] ranks)
    {
        long key = hand;
        for (int i = 0; i < 5; i++)
            key = key * 16 + (i < ranks.Length ? ranks[i] + 1 : 0);
        return key;
    }
}
