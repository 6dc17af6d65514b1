/*
 * Drives the login page over HTTP against the one server the "server" collection shares. Every
 * test uses fresh random names instead of clearing data. Send fills both boxes and posts the
 * clicked button's name as its value, and Names reads the ranking grid back from the HTML.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    // the login page's tests; the table's follow in TableTests.cs (its file is compiled after this one)
    [Collection("server"), TestCaseOrderer("Tests.DeclarationOrder", "tests")]
    public partial class WebFormTests
    {
        static string NewName()
        {
            // The name is u plus the first ten hex digits of a new GUID, so it cannot meet names
            // from earlier runs.
            return "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        static WebPage Send(string button, string name, string password)
        {
            return new WebPage("WebForm2.aspx").Post(("TextBoxUserName", name), ("textPassword", password), (button, button));
        }

        static string[] Names(WebPage page)
        {
            // Keeps cells 0, 2, 4 and so on of every td in the page, which the sort test reads as
            // the name column.
            return Regex.Matches(page.Html, "<td[^>]*>([^<]*)</td>").Select(m => m.Groups[1].Value).Where((cell, i) => i % 2 == 0).ToArray();
        }

        [Fact]
        public void Register_stores_a_new_name_once()
        {
            string name = NewName();
            Assert.Contains("alert('注册成功')", Send("ButtonReg", name, "pw-" + name).Html);
            Assert.Contains("alert('用户已存在')", Send("ButtonReg", name, "other").Html);
            // The password text must not appear anywhere in the raw bytes of the database file.
            Assert.DoesNotContain("pw-" + name, File.ReadAllText(Path.Combine(Server.Top, "src/App_Data/hold'em poker.db")));
        }

        [Fact]
        public void Log_in_goes_to_the_table_only_with_the_right_password()
        {
            string name = NewName(), files = Processes("fastcgi-mono-server4").Single() + "/fd";
            // Counts the server's open descriptors that link to a .db file. Equal counts before
            // and after show the logins left no database handle open.
            Func<int> databases = () => Directory.GetFiles(files).Count(f => new FileInfo(f).LinkTarget?.EndsWith(".db") == true);
            int open = databases();
            Send("ButtonReg", name, "secret");
            // Redirects are not followed, so a right login shows up as a Location header naming
            // the table and the user.
            Assert.Equal("/WebForm1.aspx?username=" + name, Send("ButtonLog", name, "secret").Response.Headers.Location.ToString());
            Assert.Contains("alert('用户名或密码错误')", Send("ButtonLog", name, "wrong").Html);
            Assert.Contains("alert('用户名或密码错误')", Send("ButtonLog", NewName(), "secret").Html);
            Assert.Equal(open, databases());
        }

        [Fact]
        public void Ranking_list_sorts_by_a_column_and_reverses_on_a_second_click()
        {
            Send("ButtonReg", NewName(), "pw");
            Send("ButtonReg", NewName(), "pw");
            var page = new WebPage("WebForm2.aspx");
            Assert.InRange(Names(page).Length, 2, 15);
            string[] ascending = Names(page.Post(("__EVENTTARGET", "ranklist"), ("__EVENTARGUMENT", "Sort$UserName")));
            Assert.Equal(ascending.OrderBy(n => n, StringComparer.OrdinalIgnoreCase), ascending);
            // A second post of the same sort gives the same names in reverse.
            Assert.Equal(ascending.Reverse(), Names(page.Post(("__EVENTTARGET", "ranklist"), ("__EVENTARGUMENT", "Sort$UserName"))));
        }
    }
}
