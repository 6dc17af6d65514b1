/*
 * Plays the poker table as ann against the AI Giant by clicking image buttons and posting timer
 * ticks until the engine answers. The helpers build on each other: Turn waits for the player's
 * turn or the hand's end, End folds out a running hand, SmallBlind starts a table's second hand,
 * and Until checks or calls until a wanted turn comes. Game state carries across tests, so each
 * test ends its hand before returning. Some checks read the server's /proc entries or the history
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Tests
{
    // the table keeps one game and one engine for the whole server: its tests run in turn, closing last of all
    public partial class WebFormTests
    {
        static readonly string History = Path.Combine(Server.Top, "D:\\history.txt");
        static readonly string[] Results = { "AI Win!", "You Win!", "Tie Game!" };

        static WebPage Open()
        {
            return new WebPage("WebForm1.aspx?username=ann");
        }

        static (string, string, string) Chips(WebPage page)
        {
            // Gives the AI's stack, ann's stack and the pot, in that order.
            return (page.Value("wagNum1"), page.Value("wagNum2"), page.Value("PubwagNum"));
        }

        static bool Even(WebPage page)
        {
            // Equal stacks mean both have put in the same, so a check is allowed; otherwise the
            // player must call.
            return page.Value("wagNum1") == page.Value("wagNum2");
        }

        static int Board(WebPage page)
        {
            // Counts board cards by which of Pub1 to Pub5 appear in the HTML.
            return Enumerable.Range(1, 5).Count(i => page.Shows("Pub" + i));
        }

        // ticks the engine's timer until it is the player's turn or the hand is over
        static WebPage Turn(WebPage page)
        {
            // Gamerflag marks the player's turn and the start button marks the hand's end. 40
            // ticks 300 ms apart give the engine about twelve seconds.
            for (int i = 0; i < 40 && !page.Shows("Gamerflag") && !page.Shows("start"); i++)
            {
                Thread.Sleep(300);
                page.Tick();
            }
            Assert.True(page.Shows("Gamerflag") || page.Shows("start"), "the engine did not answer");
            return page;
        }

        // ends the hand: the player folds on its turn
        static WebPage End(WebPage page)
        {
            if (!Turn(page).Shows("start"))
                Turn(page.Click("fold"));
            return page;
        }

        // a new table whose second hand is on: the player is the small blind and acts first
        static WebPage SmallBlind()
        {
            // Blinds alternate, so ending the first hand and starting the next makes ann the small
            // blind.
            return End(Open().Click("start")).Click("start");
        }

        // plays on (check or call; a new hand when one ends) until the player's turn is as wanted
        static WebPage Until(WebPage page, Func<WebPage, bool> wanted)
        {
            for (int i = 0; i < 100; i++)
            {
                // A finished hand is restarted, never returned, so wanted only sees the player's
                // turns.
                if (Turn(page).Shows("start"))
                    page.Click("start");
                else if (wanted(page))
                    return page;
                else
                    page.Click(Even(page) ? "check" : "call");
            }
            throw new Exception("the table never came to the wanted turn");
        }

        [Fact]
        public void Opening_the_table_shows_both_players_and_the_start_button()
        {
            var page = Open();
            Assert.Equal("Giant", page.Value("player1"));
            Assert.Equal("ann", page.Value("player2"));
            Assert.True(page.Shows("Histable"));
            Assert.True(page.Shows("start"));
            Assert.False(page.Shows("fold"));
            // Single fails unless exactly one server process runs.
            string server = Processes("fastcgi-mono-server4").Single();
            int threads = Directory.GetDirectories(server + "/task").Length;
            for (int i = 0; i < 5; i++)
                Open();
            // Five more opens may add at most five threads to the server's task list.
            Assert.InRange(Directory.GetDirectories(server + "/task").Length, 0, threads + 5);
        }

        [Fact]
        public void Start_deals_two_cards_and_the_blinds_alternate()
        {
            var page = Open().Click("start");
            // The AI posts 50 and ann posts 100 from 19200 each: 19150 + 19100 + 150 = 38400.
            Assert.Equal(("19150", "19100", "150"), Chips(page));
            Assert.Matches(@"^pokers/[0-3]-\d+\.png$", page.Attr("Gamer1", "src"));
            Assert.Matches(@"^pokers/[0-3]-\d+\.png$", page.Attr("Gamer2", "src"));
            Assert.NotEqual(page.Attr("Gamer1", "src"), page.Attr("Gamer2", "src"));
            Assert.Equal(0, Board(page));
            Assert.True(page.Shows("AIflag"));
            End(page).Click("start");
            // On the next hand the blinds swap and the player acts first.
            Assert.Equal(("19100", "19150", "150"), Chips(page));
            Assert.True(page.Shows("Gamerflag"));
            End(page);
        }

        [Fact]
        public void Fold_gives_the_AI_the_pot()
        {
            var page = SmallBlind();
            int before = int.Parse(page.Value("HisWag1"));
            page.Click("fold");
            Assert.Equal("AI win!", page.Value("result"));
            Assert.True(page.Shows("start"));
            // HisWag1 is the AI's running total, and after the fold it grows by the 150 pot.
            Assert.Equal((before + 150).ToString(), page.Click("start").Value("HisWag1"));
            End(page);
        }

        [Fact]
        public void Check_needs_even_bets_and_counts_once()
        {
            // The small blind still owes 50, so the check is refused: the chips stay the same and
            // the turn stays with the player.
            var page = SmallBlind().Click("check");
            Assert.Equal(("19100", "19150", "150"), Chips(page));
            Assert.True(page.Shows("Gamerflag"));
            // Calls, plays until the bets are even, gives the engine two ticks, then checks. After
            // that either the AI acts or a new street has been dealt.
            int board = Board(Until(page.Click("call"), Even).Tick().Tick().Click("check"));
            Assert.True(page.Shows("AIflag") || Board(page) > board);
            End(page);
            Assert.DoesNotContain("ccc", File.ReadLines(History).Last());
        }

        [Fact]
        public void Call_matches_the_bet_and_deals_the_flop()
        {
            var page = SmallBlind().Click("call");
            // Ann adds 50 to match: 19100 each and a pot of 200.
            Assert.Equal(("19100", "19100", "200"), Chips(page));
            Assert.Equal(3, Board(page));
            Assert.True(page.Shows("AIflag"));
            End(page);
        }

        [Fact]
        public void Raise_adds_the_amount_and_ignores_one_out_of_range()
        {
            // 19151 is more than ann's 19150, so nothing changes; an empty box is ignored the same
            // way.
            var page = SmallBlind().Click("raise", ("WagBox", "19151"));
            Assert.Equal(("19100", "19150", "150"), Chips(page));
            page.Click("raise", ("WagBox", ""));
            Assert.Equal(("19100", "19150", "150"), Chips(page));
            page.Click("raise", ("WagBox", "300"));
            // The 300 moves from ann's stack to the pot: 19150 − 300 = 18850 and 150 + 300 = 450.
            Assert.Equal(("19100", "18850", "450"), Chips(page));
            Assert.True(page.Shows("AIflag"));
            End(page);
        }

        [Fact]
        public void The_AI_moves_and_the_chips_add_up()
        {
            // On the first hand the AI is the small blind and moves first.
            var page = Turn(Open().Click("start"));
            if (page.Shows("start"))
                Assert.Equal("You Win!", page.Value("result"));
            else
            {
                Assert.NotEqual("19150", page.Value("wagNum1"));
                // Whatever the AI bet, both stacks and the pot still sum to 38400.
                Assert.Equal(38400, new[] { "wagNum1", "wagNum2", "PubwagNum" }.Sum(id => int.Parse(page.Value(id))));
            }
            End(page);
        }

        [Fact]
        public void Streets_deal_three_one_one_and_the_showdown_is_judged()
        {
            var page = Open().Click("start");
            // Hands are random, so up to 20 are played, checking or calling, until one reaches a
            // showdown.
            for (int hand = 0; hand < 20; hand++)
            {
                string before = page.Value("HisWag2");
                var boards = new List<int>();
                bool shown = false;
                for (int i = 0; i < 100 && !page.Shows("start"); i++)
                {
                    if (page.Shows("Gamerflag"))
                        page.Click(Even(page) ? "check" : "call");
                    else
                        Thread.Sleep(300);
                    boards.Add(Board(page.Tick()));
                    shown |= Regex.IsMatch(page.Attr("AI1", "src"), @"^pokers/[0-3]-\d+\.png$");
                }
                // A showdown counts only if AI1 showed a card image and the nonzero board counts
                // were exactly 3, then 4, then 5.
                if (shown && boards.Where(b => b > 0).Distinct().SequenceEqual(new[] { 3, 4, 5 }))
                {
                    Assert.Contains(page.Value("result"), Results);
                    // The judged pot changes ann's running total in HisWag2, which is read after
                    // the next start.
                    Assert.NotEqual(before, page.Click("start").Value("HisWag2"));
                    End(page);
                    return;
                }
                page.Click("start");
            }
            Assert.Fail("no hand came to a showdown");
        }

        [Fact]
        public void All_in_is_called_or_folded_and_judged()
        {
            var page = SmallBlind().Click("raise", ("WagBox", "allin"));
            // All-in puts ann's whole 19150 in, leaving a stack of 0 and a pot of 150 + 19150 =
            // 19300.
            Assert.Equal(("19100", "0", "19300"), Chips(page));
            Assert.Contains(Turn(page).Value("result"), Results);
            // the AI's all-in hands the turn over; a call shows the AI's cards and the engine judges
            Until(page.Click("start"), p => p.Value("wagNum1") == "0").Click("call");
            Assert.Matches(@"^pokers/[0-3]-\d+\.png$", page.Attr("AI1", "src"));
            // Ticks up to 20 times, 300 ms apart, until the judged hand shows start.
            for (int i = 0; i < 20 && !page.Shows("start"); i++, Thread.Sleep(300))
                page.Tick();
            Assert.Contains(page.Value("result"), Results);
        }

        [Fact]
        public void Countdown_runs_while_a_hand_is_on()
        {
            var page = SmallBlind();
            // timeTest1 drives the countdown. The label text is cut from the HTML between
            // id="Label2"> and the next tag.
            Assert.Equal("59", page.Tick("timeTest1").Html.Split("id=\"Label2\">")[1].Split('<')[0]);
            Assert.Equal("58", page.Tick("timeTest1").Html.Split("id=\"Label2\">")[1].Split('<')[0]);
            End(page);
        }

        [Fact]
        public void Each_finished_hand_appends_a_history_line()
        {
            // A missing file counts as zero lines.
            int lines = File.Exists(History) ? File.ReadLines(History).Count() : 0;
            SmallBlind().Click("fold");
            string[] history = File.ReadAllLines(History);
            // Two lines are added because SmallBlind ended the first hand and the fold ends the
            // second.
            Assert.Equal(lines + 2, history.Length);
            Assert.Matches(@"^STATE:1:f:\w{4}\|\w{4}/:150\|-150:Giant\|ann$", history.Last());
        }

        [Fact]
        public void Closing_the_page_ends_the_engine()
        {
            var page = Open().Click("start");
            Assert.NotEmpty(Engines());
            page.Post(("__EVENTTARGET", "closing"));
            // Waits up to five seconds, 100 ms apart, for the engine process to exit.
            for (int i = 0; i < 50 && Engines().Any(); i++)
                Thread.Sleep(100);
            Assert.Empty(Engines());
            // a new start runs a new engine that answers, and the hand's history line holds that hand alone
            End(Open().Click("start"));
            Assert.Matches(@"^STATE:0:[^:]*:\w{4}\|\w{4}/(\w{6}/)?:", File.ReadLines(History).Last());
        }

        static string[] Engines()
        {
            return Processes("TexasHold'emPoker.exe");
        }

        static string[] Processes(string name)
        {
            // Numeric /proc folders are processes. The paths come back as /proc/<pid>, and callers
            // add fd or task to them.
            return Directory.GetDirectories("/proc").Where(d => Path.GetFileName(d).All(char.IsDigit)).Where(d =>
            {
                try { return File.ReadAllText(d + "/cmdline").Contains(name); }
                catch (IOException) { return false; }
            }).ToArray();
        }
    }
}
