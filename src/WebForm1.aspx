<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="WebApplication4.WebForm1" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>Texas Hold'em</title>
    <script type="text/javascript">
        window.addEventListener('pagehide', function () {
            navigator.sendBeacon(location.href, new URLSearchParams({ __EVENTTARGET: 'closing' }));
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server">
            <Scripts>
                <asp:ScriptReference Name="MicrosoftAjaxTimer.js" Assembly="System.Web.Extensions" NotifyScriptLoaded="false" />
            </Scripts>
        </asp:ScriptManager>
        <asp:Button ID="flopbut" runat="server" Text="flop" OnClick="flopbut_Click" />
        <asp:UpdatePanel ID="uptpanel" runat="server" UpdateMode="Conditional" ChildrenAsTriggers="false">
            <Triggers>
                <asp:AsyncPostBackTrigger ControlID="flopbut" />
                <asp:AsyncPostBackTrigger ControlID="timeTest" />
                <asp:AsyncPostBackTrigger ControlID="start" />
                <asp:AsyncPostBackTrigger ControlID="fold" />
                <asp:AsyncPostBackTrigger ControlID="check" />
                <asp:AsyncPostBackTrigger ControlID="call" />
                <asp:AsyncPostBackTrigger ControlID="raise" />
            </Triggers>
            <ContentTemplate>
                <asp:Table ID="Table" runat="server">
                    <asp:TableRow>
                        <asp:TableCell>
                            <asp:Panel ID="Panel1" runat="server" Visible="false">
                                <asp:Timer ID="timeTest1" runat="server" Interval="1000" OnTick="timeTest1_Tick" />
                                <div id="AI" runat="server">AI</div>
                                <asp:Image ID="wager1" runat="server" AlternateText="wager1" />
                                <asp:TextBox ID="wagNum1" runat="server" ReadOnly="true" />
                                <asp:Image ID="AI1" runat="server" ImageUrl="~/pokers/back.png" AlternateText="AI1" Width="71" Height="96" />
                                <asp:Image ID="AI2" runat="server" ImageUrl="~/pokers/back.png" AlternateText="AI2" Width="71" Height="96" />
                                <asp:Image ID="AIflag" runat="server" AlternateText="AIflag" />
                            </asp:Panel>
                        </asp:TableCell>
                    </asp:TableRow>
                    <asp:TableRow>
                        <asp:TableCell>
                            <asp:Panel ID="Public" runat="server" Visible="false">
                                <div id="pub" runat="server">Public</div>
                                <asp:Image ID="Pub1" runat="server" AlternateText="Pub1" Width="71" Height="96" Visible="false" />
                                <asp:Image ID="Pub2" runat="server" AlternateText="Pub2" Width="71" Height="96" Visible="false" />
                                <asp:Image ID="Pub3" runat="server" AlternateText="Pub3" Width="71" Height="96" Visible="false" />
                                <asp:Image ID="Pub4" runat="server" AlternateText="Pub4" Width="71" Height="96" Visible="false" />
                                <asp:Image ID="Pub5" runat="server" AlternateText="Pub5" Width="71" Height="96" Visible="false" />
                                <asp:Image ID="pubWag" runat="server" AlternateText="pubWag" />
                                <asp:TextBox ID="PubwagNum" runat="server" ReadOnly="true" />
                            </asp:Panel>
                            <asp:TextBox ID="result" runat="server" ReadOnly="true" Visible="false" />
                        </asp:TableCell>
                    </asp:TableRow>
                    <asp:TableRow>
                        <asp:TableCell>
                            <asp:Panel ID="Panel2" runat="server" Visible="false">
                                <asp:Timer ID="timeTest" runat="server" Interval="1000" OnTick="timeTest_Tick" />
                                <div id="gamer" runat="server">Gamer</div>
                                <asp:TextBox ID="wagNum2" runat="server" ReadOnly="true" />
                                <asp:Image ID="Gamer1" runat="server" AlternateText="Gamer1" Width="71" Height="96" />
                                <asp:Image ID="Gamer2" runat="server" AlternateText="Gamer2" Width="71" Height="96" />
                                <asp:Image ID="Gamerflag" runat="server" AlternateText="Gamerflag" />
                            </asp:Panel>
                            <asp:Image ID="wager2" runat="server" AlternateText="wager2" Visible="false" />
                        </asp:TableCell>
                    </asp:TableRow>
                </asp:Table>
                <asp:Table ID="Table1" runat="server">
                    <asp:TableRow>
                        <asp:TableCell><asp:Label ID="Wager" runat="server" Text="Wager" /></asp:TableCell>
                        <asp:TableCell><asp:TextBox ID="WagBox" runat="server" OnTextChanged="WagBox_TextChanged" /></asp:TableCell>
                    </asp:TableRow>
                </asp:Table>
                <asp:Table ID="Table2" runat="server" Visible="false">
                    <asp:TableRow>
                        <asp:TableCell ID="FoldCell"><asp:ImageButton ID="fold" runat="server" AlternateText="fold" OnClick="fold_Click1" /></asp:TableCell>
                        <asp:TableCell ID="CheckCell"><asp:ImageButton ID="check" runat="server" AlternateText="check" OnClick="check_Click" /></asp:TableCell>
                        <asp:TableCell ID="CallCell"><asp:ImageButton ID="call" runat="server" AlternateText="call" OnClick="call_Click" /></asp:TableCell>
                        <asp:TableCell ID="RaiseCell"><asp:ImageButton ID="raise" runat="server" AlternateText="raise" OnClick="raise_Click" /></asp:TableCell>
                    </asp:TableRow>
                </asp:Table>
                <asp:Table ID="Table3" runat="server">
                    <asp:TableRow>
                        <asp:TableCell ID="StartCell"><asp:ImageButton ID="start" runat="server" AlternateText="start" OnClick="start_Click" /></asp:TableCell>
                    </asp:TableRow>
                </asp:Table>
                <asp:Table ID="Histable" runat="server">
                    <asp:TableRow>
                        <asp:TableCell><asp:TextBox ID="player1" runat="server" ReadOnly="true" /></asp:TableCell>
                        <asp:TableCell><asp:TextBox ID="HisWag1" runat="server" ReadOnly="true" /></asp:TableCell>
                    </asp:TableRow>
                    <asp:TableRow>
                        <asp:TableCell><asp:TextBox ID="player2" runat="server" ReadOnly="true" /></asp:TableCell>
                        <asp:TableCell><asp:TextBox ID="HisWag2" runat="server" ReadOnly="true" /></asp:TableCell>
                    </asp:TableRow>
                </asp:Table>
                <asp:TextBox ID="count" runat="server" Text="Time" ReadOnly="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
            <Triggers>
                <asp:AsyncPostBackTrigger ControlID="timeTest1" />
            </Triggers>
            <ContentTemplate>
                <asp:Label ID="Label2" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
