/*
 * Runs a heads-up Texas Hold'em hand between the browser player and an external engine process.
 * All game state lives in static fields, so it is shared by every request and survives postbacks.
 * Page_Load opens a TCP listener on the loopback interface and starts background threads that
 * accept up to two engine connections and copy whatever arrives into msgIn. start_Click launches
 * the engine if needed, posts blinds, deals nine cards and sends the engine its hole cards. The
 * action buttons and the timer-driven flopbut_Click then trade plain-text commands with the
 * engine, and deal moves the hand through its streets. A fold, an all-in or a showdown result ends
 * the hand in restart, which logs it, swaps the blinds and clears per-hand state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;

namespace WebApplication4
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        /// <summary>
        /// An instance field, so it is refilled with 1s on every request in Page_Load. draw only
        /// ever sees the full deck minus cards taken in the same request.
        /// </summary>
        private int[,] array = new int[4,13];//记录牌堆中牌的状态，0表示该位置无牌，1表示有牌
        /// <summary>
        /// Turns the countdown on: timeTest1_Tick only decrements while this is true. start_Click
        /// sets it and restart clears it.
        /// </summary>
        public static bool st = false;
        /// <summary>
        /// Every card is a {row, col} pair into the 4x13 deck. The same pair indexes card() and
        /// forms the image file name in display.
        /// </summary>
        public static int[] G1 = new int[2];//人类第一张牌
        public static int[] G2 = new int[2];//人类第二张牌
        public static int[] A1 = new int[2];//AI第一张牌
        public static int[] A2 = new int[2];//AI第二张牌
        public static int[] P1 = new int[2];//公共牌1
        public static int[] P2 = new int[2];//公共牌2
        public static int[] P3 = new int[2];//公共牌3
        public static int[] P4 = new int[2];//公共牌4
        public static int[] P5 = new int[2];//公共牌5
        /// <summary>
        /// Used only as loop counters and fill value while Page_Load rebuilds the deck.
        /// </summary>
        private int row, col, num;//row、col是控制计数器，num给牌堆数组赋值
        /// <summary>
        /// Last text received from either engine connection. Both receive threads overwrite it, so
        /// only the newest message is kept. Handlers set it to null once they have acted on it.
        /// </summary>
        private static string msgIn;//接收消息
        /// <summary>
        /// Besides being the outgoing text, it marks the human's pending action. check_Click leaves
        /// "check" and an all-in raise leaves "allin" here, and flopbut_Click tests these values
        /// when the engine answers.
        /// </summary>
        private static string msgOut;//发送消息

        /// <summary>
        /// Hand counter written into each history line; restart adds one per finished hand.
        /// </summary>
        public static int setnum;//静态局数，记录局数
        /// <summary>
        /// Each street's action letters are "f" for fold, "c" for check or call, and "r" followed
        /// by the pot before the raise. deal appends "/" when the street closes.
        /// </summary>
        public static string act1;//记录第一轮如何操作
        public static string act2;//记录第二轮
        public static string act3;//记录第三轮
        public static string act4;//记录第四轮
        /// <summary>
        /// Built as human hole cards, "|", AI hole cards, "/", flop, "/", turn, "/", river, e.g.
        /// "AhKs|2c3d/7h8h9h/Tc/Jd".
        /// </summary>
        public static string cardl;//记录牌
        /// <summary>
        /// Chip change as "AI|human". For example, a human fold with pot 150 gives "150|-150".
        /// </summary>
        public static string wag;//记录输赎钱
        /// <summary>
        /// "Giant|" plus the username from the query string. It is rebuilt in Page_Load after
        /// restart nulls it.
        /// </summary>
        public static string couple;//记录双方人物名称
        /// <summary>
        /// Pot size. Page_Load recomputes it as wagNums + wagNumb on every request.
        /// </summary>
        public static int wagNumt;//记录赌注
        /// <summary>
        /// By the code's use this holds the AI's bet on the current street: AI raises add to it and
        /// a human call copies it into wagNumb. With blindflag true it starts at 50.
        /// </summary>
        public static int wagNums;//记录小盲
        /// <summary>
        /// By the code's use this holds the human's bet on the current street. Human raises add to
        /// it and an AI call copies it into wagNums. check_Click needs the two to be equal.
        /// </summary>
        public static int wagNumb;//记录大盲
        public static int wagNumA;//记录AI筹码
        public static int wagNumG;//记录人类筹码
        /// <summary>
        /// Running totals for the AI and the human across hands, shown in HisWag1 and HisWag2. The
        /// outcome branches move the whole pot between them.
        /// </summary>
        public static int HisWagA;
        public static int HisWagG;

        /// <summary>
        /// Street index: 0 preflop, 1 flop, 2 turn, 3 river. It picks which act string gets the
        /// next letter and which step deal runs.
        /// </summary>
        public static int phase;//记录当前的轮数
        /// <summary>
        /// Seconds left for the current action. Every accepted action resets it to 60.
        /// </summary>
        public static int countdown;//计时器计时
        /// <summary>
        /// True means the AI posts the small blind and acts first preflop. restart flips it after
        /// every hand.
        /// </summary>
        public static bool blindflag;//记录盲注移动规则
        /// <summary>
        /// Outcome text copied into the result box on every load and after restart.
        /// </summary>
        public static string lastresult;//记录输赢
        public static string history;
        /// <summary>
        /// True when the human may act. fold, raise and call do nothing while it is false, and
        /// check also needs equal bets.
        /// </summary>
        public static bool dut;//判断是否轮到玩家操作



        /// <summary>
        /// Cards formatted as "&lt;row,col&gt;" for the engine protocol, e.g. {0,12} becomes
        /// "&lt;0,12&gt;".
        /// </summary>
        public static string AIpoker1;
        public static string AIpoker2;
        public static string Gamerpoker1;
        public static string Gamerpoker2;
        public static string Pubpoker1;
        public static string Pubpoker2;
        public static string Pubpoker3;
        public static string Pubpoker4;
        public static string Pubpoker5;

        /// <summary>
        /// Engine process shared by all requests. It is started once in start_Click and killed on
        /// the "closing" post.
        /// </summary>
        private static Process p;
        public static Socket socketserver = null;
        public static Thread threadserver = null;
        public static Thread threadRecv0 = null;
        public static Thread threadRecv1 = null;
        /// <summary>
        /// Most recently accepted connection. The accept loop copies it into the first free slot of
        /// socketclient.
        /// </summary>
        public static Socket connection = null;
        /// <summary>
        /// Slot 0 holds the first accepted connection and only ever receives the showdown message.
        /// Slot 1 holds the second and carries every other command.
        /// </summary>
        public static Socket[] socketclient = new Socket[2];


        // 发电报使用的SendStreamBuff
        public byte[] buff = new byte[1024 * 10];


        /// <summary>
        /// Runs on every request. It rebuilds the deck, resets totals and opens the listener on the
        /// first load, and starts the socket threads once per application domain.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Table1.HorizontalAlign = HorizontalAlign.Center;
            Histable.GridLines = GridLines.Horizontal;
            Table2.HorizontalAlign = HorizontalAlign.Center;

            // A post whose postEventSourceID value is "closing" kills the engine and ends the
            // response before any game logic runs.
            if (Request[postEventSourceID] == "closing")
            {
                //关掉引擎的代码
                if (p != null)
                {
                    // Emptying both slots lets the accept loop store fresh connections from the
                    // next engine it sees.
                    socketclient = new Socket[2];
                    p.Kill();
                    p = null;
                }
                Response.End();
            }

            // A full deck is rebuilt here because the array does not persist between requests.
            for (row = 0; row < 4; row++){//创建并初始化mun牌堆
                for (col = 0; col < 13; col++) {
                    num = 1;
                    array[row,col] = num;
                } 
            }
            // Only a first, non-postback load resets the history totals, phase, blind order and
            // action logs.
            if (!IsPostBack) {
                HisWagA = 0;
                HisWagG = 0;
                history = null;
                phase = 0;//初始轮数设置为0
                blindflag = true;//开始时表示电脑做小盲
                setnum = 0;//记局数为0
                cardl = act1 = act2 = act3 = act4 = null;

                // The listener is static, so it is created at most once. ReuseAddress allows
                // binding the port again after the socket is released.
                if (socketserver == null)
                {
                    IPEndPoint endpoint = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 10002);
                    socketserver = new Socket(AddressFamily.InterNetwork,
                        SocketType.Stream, ProtocolType.Tcp);
                    socketserver.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    socketserver.Bind(endpoint);
                    socketserver.Listen(10);
                }


                // The human's name comes from the username query parameter and feeds couple below.
                player2.Text = Request.QueryString["username"];

            }
            // The pot is rebuilt from both street bets on each request.
            wagNumt = wagNums + wagNumb;
            result.Text = lastresult;

            // The threads are static, so this block runs once. Later requests reuse the same
            // listener and readers.
            if (threadserver == null)
            {
                threadserver = new Thread(new ThreadStart(() =>
                {
                    while (true)
                    {
                        // Accept blocks until the engine connects. The WaitForExit call then waits
                        // up to one second on the engine process before the socket is stored.
                        connection = socketserver.Accept();
                        p.WaitForExit(1000);
                        // The first connection fills slot 0 and the second fills slot 1. A third
                        // accepted connection is not stored, and it ends the loop.
                        if (socketclient[0] == null)
                        {
                            socketclient[0] = connection;
                        }
                        else if (socketclient[1] == null)
                        {
                            socketclient[1] = connection;
                        }
                        else
                        {
                            break;
                        }
                    }
                }));
                threadserver.IsBackground = true;
                threadserver.Start();

                // 接收来自基础引擎的消息
                threadRecv0 = new Thread(new ThreadStart(() =>
                {
                    // Polls the slot until a connection exists, then blocks in Receive.
                    while (true)
                    {
                        // This local buffer shadows the page's buff field. Each message is limited
                        // to 2048 bytes.
                        byte[] buff = new byte[2048];
                        if (socketclient[0] != null)
                        {
                            try
                            {
                                // The bytes from one Receive are treated as one whole message.
                                // Only those bytes are decoded into msgIn.
                                int nLength = socketclient[0].Receive(buff);
                                msgIn = Encoding.Default.GetString(buff, 0, nLength);
                            }
                            catch (SocketException)//引擎被关掉时连接可能被重置
                            {
                            }
                        }
                    }
                }));
                // Background threads do not keep the worker process alive at shutdown.
                threadRecv0.IsBackground = true;
                threadRecv0.Start();

                // Same loop for slot 1. Both readers write msgIn, so whichever message arrives
                // last wins.
                threadRecv1 = new Thread(new ThreadStart(() =>
                {
                    while (true)
                    {
                        byte[] buff = new byte[2048];
                        if (socketclient[1] != null)
                        {
                            try
                            {
                                int nLength = socketclient[1].Receive(buff);
                                msgIn = Encoding.Default.GetString(buff, 0, nLength);
                            }
                            catch (SocketException)//引擎被关掉时连接可能被重置
                            {
                            }
                        }
                    }
                }));
                threadRecv1.IsBackground = true;
                threadRecv1.Start();
            }
            // The AI's display name is fixed, and couple is rebuilt from both names on every
            // request.
            player1.Text = "Giant";
            couple = player1.Text + "|" + player2.Text;


        }

        /// <summary>
        /// Starts a hand: it shows the play table, launches the engine if needed, posts blinds by
        /// blindflag, deals, and tells the engine its position and hole cards.
        /// </summary>
        protected void start_Click(object sender, ImageClickEventArgs e)
        {
            Table2.Visible = true;
            Table3.Visible = false;

            
            Panel1.Visible = true;
            Panel2.Visible = true;
            wager2.Visible = true;
            Public.Visible = true;
            result.Visible = false;
            // The engine executable sits under the application's base folder. WaitForExit(4000)
            // returns early only if the process exits, so it mainly gives the engine time to start
            // and connect.
            if (p == null)//如果游戏引擎没有初始化
            {
                string theFilePath = AppDomain.CurrentDomain.BaseDirectory + "/search_engine/TexasHold'emPoker.exe";

                p = Process.Start(theFilePath);
                p.WaitForExit(4000);
            }
            // With blindflag true the AI posts 50, the human posts 100 and the AI acts first, so
            // the pot starts at 150.
            if(blindflag==true)
            {
                wagNum1.Text = "19150";
                wagNum2.Text = "19100";
                PubwagNum.Text = "150";
                wagNumb = 100;
                wagNums = 50;
                wagNumt = 150;
                wagNumA = 19150;
                wagNumG = 19100;
                AIflag.Visible = true;
                Gamerflag.Visible = false;
                dut = false;//dui方先开始
            }
            // Mirror case: the human posts 50, the AI posts 100 and the human acts first.
            if(blindflag==false)
            {
                wagNum1.Text = "19100";
                wagNum2.Text = "19150";
                PubwagNum.Text = "150";
                wagNumb = 50;
                wagNums = 100;
                wagNumA = 19100;
                wagNumG = 19150;
                wagNumt = 150;
                AIflag.Visible = false;
                Gamerflag.Visible = true;
                dut = true;
            }
            result.Text = "";
            
            // All nine cards are drawn in this one request against the freshly filled deck, so no
            // card repeats within a hand.
            G1=draw();
            G2=draw();
            A1=draw();
            A2=draw();
            P1=draw();
            P2=draw();
            P3=draw();
            P4=draw();
            P5=draw();
            display(G1,G2,P1,P2,P3,P4,P5);
            AIpoker1 = "<" + A1[0].ToString() + "," + A1[1].ToString() + ">";
            AIpoker2 = "<" + A2[0].ToString() + "," + A2[1].ToString() + ">";
            Gamerpoker1 = "<" + G1[0].ToString() + "," + G1[1].ToString() + ">";
            Gamerpoker2 = "<" + G2[0].ToString() + "," + G2[1].ToString() + ">";

            Pubpoker1 = "<" + P1[0].ToString() + "," + P1[1].ToString() + ">";
            Pubpoker2 = "<" + P2[0].ToString() + "," + P2[1].ToString() + ">";
            Pubpoker3 = "<" + P3[0].ToString() + "," + P3[1].ToString() + ">";
            Pubpoker4 = "<" + P4[0].ToString() + "," + P4[1].ToString() + ">";
            Pubpoker5 = "<" + P5[0].ToString() + "," + P5[1].ToString() + ">";
            // The engine learns its blind and both hole cards, e.g.
            // "preflop|SMALLBLIND|<0,12><3,0>".
            if(blindflag==true)
            {
                  msgOut = "preflop|SMALLBLIND|" + AIpoker1 + AIpoker2;
            }
            else
            {
                msgOut = "preflop|BIGBLIND|" + AIpoker1 + AIpoker2;
            }
            // Starts the card log with both hands, e.g. "AhKs|2c3d/".
            cardl += (card(G1) + card(G2) + "|" + card(A1) + card(A2) + "/");
            buff = Encoding.Default.GetBytes(msgOut);
            // Spins until the second engine connection is accepted, because every street command
            // goes to slot 1.
            while(socketclient[1]==null){ }
            socketclient[1].Send(buff);
            msgOut = null;
            HisWag1.Text = HisWagA.ToString();
            HisWag2.Text = HisWagG.ToString();
            // Restarts the 60-second clock and lets timeTest1_Tick count it down.
            countdown = 60;
            st = true;
       }
        /// <summary>
        /// Human folds. The AI gets the pot in the running totals, e.g. pot 150 gives HisWagA +150,
        /// HisWagG -150 and wag "150|-150". The engine is told "fold" and the hand ends in restart.
        /// </summary>
        protected void fold_Click1(object sender, ImageClickEventArgs e)
        {
            if (dut == true)
            {
                switch (phase)
                {
                    case 0:
                        act1 = act1 + "f";
                        break;
                    case 1:
                        act2 = act2 + "f";
                        break;
                    case 2:
                        act3 = act3 + "f";
                        break;
                    case 3:
                        act4 = act4 + "f";
                        break;
                }
                HisWagA = HisWagA + wagNumt;
                HisWagG = HisWagG - wagNumt;
                wag = wagNumt.ToString() + "|-" + wagNumt.ToString();
                msgOut = "fold";
                buff = Encoding.Default.GetBytes(msgOut);
                socketclient[1].Send(buff);
                lastresult = "AI win!";
                restart();
                msgOut = null;
                msgIn = null;
            }
        }
        /// <summary>
        /// A check is allowed only when both street bets are equal. If the AI already checked, deal
        /// closes the street. Otherwise msgOut keeps "check", so flopbut_Click deals when the AI's
        /// check arrives.
        /// </summary>
        protected void check_Click(object sender, ImageClickEventArgs e)
        {
            if (wagNumb == wagNums&&dut==true)
            {
                switch (phase)
                {
                    case 0:
                        // When nothing has been recorded preflop, two c's are written instead of
                        // one.
                        if (act1 == null)
                        {
                            act1 = act1 + "cc";
                        }
                        else
                        {
                            act1 = act1 + "c";
                        }
                        break;
                    case 1:
                        act2 = act2 + "c";
                        break;
                    case 2:
                        act3 = act3 + "c";
                        break;
                    case 3:
                        act4 = act4 + "c";
                        break;
                }
                msgOut = "check";
                byte[] buff = Encoding.Default.GetBytes(msgOut);
                socketclient[1].Send(buff);
                if (msgIn == "check")
                {
                   
                    deal();
                }

                else
                {
                    Gamerflag.Visible = false;
                    AIflag.Visible = true;
                    dut = false;
                }
            }
            // The clock resets even when the check is refused.
            countdown = 60;
        }
        /// <summary>
        /// The WagBox text "allin" stakes the human's whole stack. Any other text is parsed as a
        /// raise amount that must lie within the stack. Either path hands the turn to the AI.
        /// </summary>
        protected void raise_Click(object sender, ImageClickEventArgs e)
        {
            if (dut == true)
            {
                if (WagBox.Text == "allin")
                {
                    // E.g. stack 19100 and pot 150 give pot 19250 and stack 0. msgOut stays
                    // "allin" so an AI call later leads to all_in.
                    int change_money4 = wagNumG;
                    wagNumt = wagNumt + change_money4;
                    wagNumb = wagNumb + change_money4;
                    wagNumG = wagNumG - change_money4;
                    PubwagNum.Text = wagNumt.ToString();
                    wagNum2.Text = wagNumG.ToString();
                    msgOut = "allin";
                    buff = Encoding.Default.GetBytes(msgOut);
                    socketclient[1].Send(buff);
                    Gamerflag.Visible = false;
                    AIflag.Visible = true;
                    dut = false;
                }
                else
                {
                    int Gamerwag;//记录人类加的钱
                    // Non-numeric, negative or over-stack amounts change nothing, send nothing,
                    // and keep the turn with the human.
                    if (!Int32.TryParse(WagBox.Text, out Gamerwag) || Gamerwag < 0 || Gamerwag > wagNumG)
                    {
                        msgOut = null;
                    }
                    else
                    {
                        switch (phase)
                        {
                            case 0:
                                // The letter "r" is followed by the pot before the raise, e.g. pot
                                // 150 logs "r150".
                                act1 = act1 + "r" + wagNumt.ToString();
                                break;
                            case 1:
                                act2 = act2 + "r" + wagNumt.ToString();
                                break;
                            case 2:
                                act3 = act3 + "r" + wagNumt.ToString();
                                break;
                            case 3:
                                act4 = act4 + "r" + wagNumt.ToString();
                                break;
                        }

                        // E.g. pot 150, human bet 100 and raise 200 give pot 350, human bet 300
                        // and stack reduced by 200.
                        wagNumt = wagNumt + Gamerwag;
                        wagNumb = wagNumb + Gamerwag;
                        wagNumG = wagNumG - Gamerwag;
                        PubwagNum.Text = wagNumt.ToString();
                        wagNum2.Text = wagNumG.ToString();
                        // The raw box text goes to the engine, e.g. "raise 200".
                        msgOut = "raise " + WagBox.Text;
                        buff = Encoding.Default.GetBytes(msgOut);
                        socketclient[1].Send(buff);
                        Gamerflag.Visible = false;
                        AIflag.Visible = true;
                        dut = false;
                        WagBox.Text = null;
                        msgOut = null;
                    }
                }
           }
            countdown = 60;
        }
        /// <summary>
        /// Human calls. The human pays the gap to the AI's bet, e.g. AI 300 and human 100 costs 200
        /// and lifts the pot by 200. It then goes to all_in if the AI's last message was "allin",
        /// otherwise deal advances the street.
        /// </summary>
        protected void call_Click(object sender, ImageClickEventArgs e)
        {
            if (dut == true)
            {
                switch (phase)
                {
                    case 0:
                        if (act1 == null)
                        {
                            act1 = act1 + "cc";
                        }
                        else
                        {
                            act1 = act1 + "c";
                        }
                        break;
                    case 1:
                        act2 = act2 + "c";
                        break;
                    case 2:
                        act3 = act3 + "c";
                        break;
                    case 3:
                        act4 = act4 + "c";
                        break;
                }
                int change_money3 = wagNums - wagNumb;
                wagNumb = wagNums;
                wagNumG = wagNumG - change_money3;
                wagNumt = wagNumt + change_money3;
                wagNum2.Text = wagNumG.ToString();
                PubwagNum.Text = wagNumt.ToString();

                msgOut = "call";
                buff = Encoding.Default.GetBytes(msgOut);
                socketclient[1].Send(buff);
                if (msgIn == "allin")
                {
                    all_in();
                }
                else
                {
                    deal();
                }
                    msgOut = null;
            }
            countdown = 60;
        }
        /// <summary>
        /// Keeps focus on the bet box after its text changes. Reassigning the text leaves it
        /// unchanged.
        /// </summary>
        protected void WagBox_TextChanged(object sender, EventArgs e)
        {
            WagBox.Focus();
            String A = WagBox.Text.ToString();
            WagBox.Text = A;
        }
        protected void tt(object sender, EventArgs e)
        {
            ;
        }

        /// <summary>
        /// Each tick polls for engine messages by running flopbut_Click.
        /// </summary>
        protected void timeTest_Tick(object sender, EventArgs e)
        {
            flopbut_Click(null, null);
        }
        /// <summary>
        /// Counts down only while a hand is running, but always shows the current value.
        /// </summary>
        protected void timeTest1_Tick(object sender, EventArgs e)
        {
            if(st==true)
            {
                countdown = countdown - 1;
            }
            Label2.Text = countdown.ToString();
        }

        /// <summary>
        /// Handles the newest engine message. It does nothing on null or empty input and otherwise
        /// matches fold, call, check, the result codes "1", "-1", "0", "raise N" or "allin".
        /// </summary>
        protected void flopbut_Click(object sender, EventArgs e)
        {
            if (msgIn == null) return;
            if (msgIn == "") return;
            // The AI folded: the human gets the pot in the totals, e.g. pot 150 gives wag
            // "-150|150", and the hand ends.
            if (msgIn == "fold")
            {
                lastresult = "You Win!";
                msgIn = null;
                HisWagG = HisWagG + wagNumt;
                HisWagA = HisWagA - wagNumt;
                wag = "-" + wagNumt.ToString() + "|" + wagNumt.ToString();
                switch (phase)
                {
                    case 0:
                        act1 = act1 + "f";
                        break;
                    case 1:
                        act2 = act2 + "f";
                        break;
                    case 2:
                        act3 = act3 + "f";
                        break;
                    case 3:
                        act4 = act4 + "f";
                        break;
                }
                msgOut = null;
                msgIn = null;
                restart();
            }
            else if (msgIn == "call")
            {
                // The AI's call is logged with the same "cc" rule as the human's call.
                switch (phase)
                {
                    case 0:
                        if (act1 == null)
                        {
                            act1 = act1 + "cc";
                        }
                        else
                        {
                            act1 = act1 + "c";
                        }
                        break;
                    case 1:
                        act2 = act2 + "c";
                        break;
                    case 2:
                        act3 = act3 + "c";
                        break;
                    case 3:
                        act4 = act4 + "c";
                        break;
                }
                // The AI pays the gap to the human's bet, e.g. human 300 and AI 100 moves 200 from
                // the AI stack to the pot.
                int change_money2 = wagNumb - wagNums;
                wagNums = wagNumb;
                wagNumt = wagNumt + change_money2;
                wagNumA = wagNumA - change_money2;
                wagNum1.Text = wagNumA.ToString();
                PubwagNum.Text = wagNumt.ToString();
                // msgOut still holding "allin" means the human went all in, so the board is
                // revealed instead of dealing one street.
                if(msgOut == "allin")
                {
                    all_in();
                }
                else
                {
                    deal();
                }
                msgOut = null;
                msgIn = null;
                countdown = 60;
            }
            else if (msgIn == "check" && dut == false)
            {
                // The AI's check is logged. A matching human check left in msgOut closes the
                // street; otherwise the turn passes to the human.
                switch (phase)
                {
                    case 0:
                        act1 = act1 + "c";
                        break;
                    case 1:
                        act2 = act2 + "c";
                        break;
                    case 2:
                        act3 = act3 + "c";
                        break;
                    case 3:
                        act4 = act4 + "c";
                        break;
                }
                if(msgOut=="check")
                {
                    deal();
                    msgOut = null;
                }
                else
                {
                    Gamerflag.Visible = true;
                    AIflag.Visible = false;
                    dut = true;
                }
                countdown = 60;
            }
            else if (msgIn == "1")
            {
                // Result code "1" credits the pot to the AI in the running totals and ends the
                // hand.
                msgIn = null;
                lastresult = "AI Win!";
                HisWagA = HisWagA + wagNumt;
                HisWagG = HisWagG - wagNumt;
                
                history = history + "AI Win! \r\n";
                wag = wagNumt.ToString() + "|-" + wagNumt.ToString();
                restart();
                msgOut = null;
            }
            else if (msgIn == "-1")
            {
                // Result code "-1" credits the pot to the human.
                msgIn = null;
                lastresult = "You Win!";
                HisWagG = HisWagG + wagNumt;
                HisWagA = HisWagA - wagNumt;
                wag = "-" + wagNumt.ToString() + "|" + wagNumt.ToString();
                restart();
                msgOut = null;
            }
            else if (msgIn == "0")
            {
                msgIn = null;
                // Result code "0" adds half the pot to each total by integer division, e.g. pot
                // 301 gives each side +150.
                HisWagA = HisWagA + wagNumt/ 2;
                HisWagG = HisWagG + wagNumt / 2;
                lastresult = "Tie Game!";
                restart();
                msgOut = null;
            }
            else if (msgIn.Length > 5 && msgIn.Substring(0, 5) == "raise")
            {
                // Removing six characters drops "raise" and the following space, e.g. "raise 200"
                // becomes "200". Int32.Parse throws on any other text.
                string strtemp = msgIn.Remove(0, 6);//去掉“raise”字符串
                int num = Int32.Parse(strtemp);//AI加的钱
                // A raise larger than the AI's stack is dropped without changing the state or the
                // turn.
                if(num > wagNumA)
                {
                    msgIn = null;
                }
                else
                {
                    switch (phase)
                    {
                        case 0:
                            act1 = act1 + "r" + wagNumt.ToString();
                            break;
                        case 1:
                            act2 = act2 + "r" + wagNumt.ToString();
                            break;
                        case 2:
                            act3 = act3 + "r" + wagNumt.ToString();
                            break;
                        case 3:
                            act4 = act4 + "r" + wagNumt.ToString();
                            break;
                    }
                    wagNumt = wagNumt + num;
                    wagNumA = wagNumA - num;
                    wagNums = wagNums + num;
                    PubwagNum.Text = wagNumt.ToString();
                    wagNum1.Text = wagNumA.ToString();
                    msgIn = null;
                    AIflag.Visible = false;
                    Gamerflag.Visible = true;
                    dut = true;
                }
                countdown = 60;
            }
            else if (msgIn == "allin" && dut == false)
            {
                // The AI's whole stack moves into the pot and its bet, and the turn passes to the
                // human. msgIn keeps "allin" so call_Click can detect it.
                int num_ai_allin = wagNumA;
                wagNumt = wagNumt + num_ai_allin;
                wagNumA = wagNumA - num_ai_allin;
                wagNums = wagNums + num_ai_allin;
                PubwagNum.Text = wagNumt.ToString();
                wagNum1.Text = wagNumA.ToString();
                AIflag.Visible = false;
                Gamerflag.Visible = true;
                dut = true;
                countdown = 60;
            }

        }
        /// <summary>
        /// Picks random positions until it finds one still marked 1, then marks it 0 and returns
        /// {row, col}. With at most nine draws per request from 52 cards, a free position always
        /// exists.
        /// </summary>
        private int[] draw()
        {
            int x, y;
            Random random = new Random();
            do
            {
                x = random.Next(0, 4);
                y = random.Next(0, 13);
            } while (array[x,y] == 0);
            array[x, y] = 0;
            return new int[] { x, y };
        }
        /// <summary>
        /// Sets the images for the human's two cards and the five board cards as
        /// "~/pokers/row-col.png", e.g. {0,12} gives "0-12.png". Whether board cards show is
        /// decided elsewhere.
        /// </summary>
        private void display(int[] x1, int[] x2, int[] x3, int[] x4, int[] x5, int[] x6, int[] x7)
        {
            Gamer1.ImageUrl = "~/pokers/" + x1[0].ToString() + "-" + x1[1].ToString() + ".png";
            Gamer2.ImageUrl = "~/pokers/" + x2[0].ToString() + "-" + x2[1].ToString() + ".png";
            Pub1.ImageUrl = "~/pokers/" + x3[0].ToString() + "-" + x3[1].ToString() + ".png";
            Pub2.ImageUrl = "~/pokers/" + x4[0].ToString() + "-" + x4[1].ToString() + ".png";
            Pub3.ImageUrl = "~/pokers/" + x5[0].ToString() + "-" + x5[1].ToString() + ".png";
            Pub4.ImageUrl = "~/pokers/" + x6[0].ToString() + "-" + x6[1].ToString() + ".png";
            Pub5.ImageUrl = "~/pokers/" + x7[0].ToString() + "-" + x7[1].ToString() + ".png";

        }

        /// <summary>
        /// Shows the first three board cards and sends "flop|" with their three "&lt;row,col&gt;"
        /// strings. It then clears both messages so an old action is not handled again.
        /// </summary>
        public void flop()
        {

            Pub1.Visible = true;
            Pub2.Visible = true;
            Pub3.Visible = true;
            msgOut = "flop|" + Pubpoker1 + Pubpoker2 + Pubpoker3;
            buff = Encoding.Default.GetBytes(msgOut);
            socketclient[1].Send(buff);
            msgIn = null;
            msgOut = null;
        }
        /// <summary>
        /// Shows the fourth board card and sends it as "turn|&lt;row,col&gt;".
        /// </summary>
        public void turn()
        {

            Pub4.Visible = true;
            Pubpoker4 = "<" + P4[0].ToString() + "," + P4[1].ToString() + ">";
            msgOut = "turn|" + Pubpoker4;
            buff = Encoding.Default.GetBytes(msgOut);
            socketclient[1].Send(buff);
            msgIn = null;
            msgOut = null;
        }
        /// <summary>
        /// Shows the fifth board card and sends it as "river|&lt;row,col&gt;".
        /// </summary>
        public void river()
        {

            Pub5.Visible = true;
            Pubpoker5 = "<" + P5[0].ToString() + "," + P5[1].ToString() + ">";
            msgOut = "river|" + Pubpoker5;
            buff = Encoding.Default.GetBytes(msgOut);
            socketclient[1].Send(buff);
            msgIn = null;
            msgOut = null;
        }

        /// <summary>
        /// Closes the current street. It sends the next board cards, appends "/" to that street's
        /// actions, logs the new cards and advances phase. After the river it starts the showdown
        /// instead. Post-flop the human acts first when blindflag is true.
        /// </summary>
        public void deal()
        {
            if (phase == 0)
            {
                flop();
                // The three flop cards are added to the log, followed by "/".
                cardl = cardl + card(P1) + card(P2) + card(P3) + "/";
                act1 = act1 + "/";
                phase++;
                if(blindflag==true)
                {
                    AIflag.Visible = false;
                    Gamerflag.Visible = true;
                    dut = true;
                }
                else
                {
                    AIflag.Visible = true;
                    Gamerflag.Visible = false;
                    dut = false;
                }

            }
            else if (phase == 1)
            {
                turn();
                act2 = act2 + "/";
                cardl = cardl + card(P4) + "/";
                phase++;
                if (blindflag == true)
                {
                    AIflag.Visible = false;
                    Gamerflag.Visible = true;
                    dut = true;
                }
                else
                {
                    AIflag.Visible = true;
                    Gamerflag.Visible = false;
                    dut = false;
                }
            }
            else if (phase == 2)
            {
                river();
                act3 = act3 + "/";
                // The river card ends the log with no trailing "/".
                cardl = cardl + card(P5);
                phase++;
                if (blindflag == true)
                {
                    AIflag.Visible = false;
                    Gamerflag.Visible = true;
                    dut = true;
                }
                else
                {
                    AIflag.Visible = true;
                    Gamerflag.Visible = false;
                    dut = false;
                }
            }
            else if (phase == 3)
            {
                // Phase stays 3 here. The winner arrives later as "1", "-1" or "0" and is handled
                // in flopbut_Click.
                act4 = act4 + "/";
                show_down();
                AIflag.Visible = false;
                Gamerflag.Visible = false;
            }
        }

        /// <summary>
        /// Ends a hand. It swaps the play table for the start table, appends one log line, shows
        /// the result, flips the blind order, hides the AI's cards and the board, and clears the
        /// per-hand fields.
        /// </summary>
        public void restart()
        {
            Table2.Visible = false;
            Table3.Visible = true;

            Panel1.Visible = false;
            Panel2.Visible = false;
            wager2.Visible = false;
            Public.Visible = false;
            result.Visible = true;

            // FileMode.Append creates the file if it is missing and adds one line per hand, e.g.
            // "STATE:0:cc/c/:AhKs|2c3d/...:150|-150:Giant|name".
            System.IO.FileStream fs = new System.IO.FileStream("D:\\history.txt", System.IO.FileMode.Append);
            byte[] dat = System.Text.Encoding.Default.GetBytes("STATE:"+setnum+":"+act1+act2+act3+act4+":" + cardl + ":" + wag + ":" + couple + "\r\n");
            fs.Write(dat, 0, dat.Length);
            fs.Flush();
            fs.Close();
            result.Text = lastresult;
            // Alternates who posts the small blind from hand to hand.
            if (blindflag == true)
            {
                blindflag = false;
            }
            else
            {
                blindflag = true;
            }
            AI1.ImageUrl = "~/pokers/" + "back.png";
            AI2.ImageUrl = "~/pokers/" + "back.png";
            Pub1.Visible = false;
            Pub2.Visible = false;
            Pub3.Visible = false;
            Pub4.Visible = false;
            Pub5.Visible = false;
            phase = 0;
            // Zeroing countdown and st stops the clock until the next start_Click.
            wagNumt = 0;
            countdown = 0;
            st = false;
            setnum = setnum + 1;
            cardl = null;
            act1 = null;
            act2 = null;
            act3 = null;
            act4 = null;
            wag = null;
            couple = null;
        }
        /// <summary>
        /// Used when a call meets an all-in. It reveals the AI's cards and the whole board, and
        /// sends slot 1 "allin|" followed by the AI's cards, the human's cards and the five board
        /// cards, separated by "|". The engine's result code is handled by flopbut_Click.
        /// </summary>
        public void all_in()
        {
            AI1.ImageUrl = "~/pokers/" + A1[0].ToString() + "-" + A1[1].ToString() + ".png";
            AI2.ImageUrl = "~/pokers/" + A2[0].ToString() + "-" + A2[1].ToString() + ".png";
            Pub1.Visible = true;
            Pub2.Visible = true;
            Pub3.Visible = true;
            Pub4.Visible = true;
            Pub5.Visible = true;
            msgOut = "allin|" + AIpoker1 + AIpoker2 + "|" + Gamerpoker1 + Gamerpoker2 + "|" + Pubpoker1 + Pubpoker2 + Pubpoker3 + Pubpoker4 + Pubpoker5;
            buff = Encoding.Default.GetBytes(msgOut);
            socketclient[1].Send(buff);
            msgOut = null;
            msgIn = null;
        }

        /// <summary>
        /// Reveals everything like all_in but sends "showdown|" with a trailing "*". It is the only
        /// message written to slot 0, the first accepted connection.
        /// </summary>
        public void show_down()
        {
            AI1.ImageUrl = "~/pokers/" + A1[0].ToString() + "-" + A1[1].ToString() + ".png";
            AI2.ImageUrl = "~/pokers/" + A2[0].ToString() + "-" + A2[1].ToString() + ".png";
            Pub1.Visible = true;
            Pub2.Visible = true;
            Pub3.Visible = true;
            Pub4.Visible = true;
            Pub5.Visible = true;

            msgOut = "showdown|" + AIpoker1 + AIpoker2 + "|" + Gamerpoker1 + Gamerpoker2 + "|" + Pubpoker1 + Pubpoker2 + Pubpoker3 + Pubpoker4 + Pubpoker5 + "*";
            buff = Encoding.Default.GetBytes(msgOut);
            socketclient[0].Send(buff);
            msgOut = null;
            msgIn = null;
        }

        /// <summary>
        /// Turns a {row, col} pair into a two-character code. Rows are hearts, spades, diamonds and
        /// clubs; columns run 2 through A. For example, {1,8} gives "Ts". Values outside 0..3 or
        /// 0..12 throw IndexOutOfRangeException.
        /// </summary>
        public string card(int[] poker)
        {

            string[,] str = new string[4, 13]
            {
                    {
                        "2h",
                        "3h",
                        "4h",
                        "5h",
                        "6h",
                        "7h",
                        "8h",
                        "9h",
                        "Th",
                        "Jh",
                        "Qh",
                        "Kh",
                        "Ah"
                    },
                     {
                        "2s",
                        "3s",
                        "4s",
                        "5s",
                        "6s",
                        "7s",
                        "8s",
                        "9s",
                        "Ts",
                        "Js",
                        "Qs",
                        "Ks",
                        "As"
                    },
                      {
                        "2d",
                         "3d",
                         "4d",
                         "5d",
                         "6d",
                         "7d",
                         "8d",
                         "9d",
                         "Td",
                         "Jd",
                         "Qd",
                         "Kd",
                         "Ad"
                      },
                        {
                        "2c",
                        "3c",
                        "4c",
                        "5c",
                        "6c",
                        "7c",
                        "8c",
                        "9c",
                        "Tc",
                        "Jc",
                        "Qc",
                        "Kc",
                        "Ac"
                    }
            };

            return str[poker[0], poker[1]];
        }
    }
}
