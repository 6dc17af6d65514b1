<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm2.aspx.cs" Inherits="WebApplication4.WebForm2" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>Texas Hold'em</title>
</head>
<body>
    <form id="form2" runat="server">
        <asp:GridView ID="ranklist" runat="server" AllowSorting="True" AutoGenerateColumns="False" OnSorting="ranklist_Sorting">
            <Columns>
                <asp:BoundField DataField="UserName" HeaderText="UserName" SortExpression="UserName" />
                <asp:BoundField DataField="rank" HeaderText="rank" SortExpression="rank" />
            </Columns>
        </asp:GridView>
        <p>UserName <asp:TextBox ID="TextBoxUserName" runat="server" /></p>
        <p>Password <asp:TextBox ID="textPassword" runat="server" TextMode="Password" /></p>
        <asp:Button ID="ButtonReg" runat="server" Text="Register" OnClick="ButtonReg_Click1" />
        <asp:Button ID="ButtonLog" runat="server" Text="Log in" OnClick="ButtonLog_Click" />
    </form>
</body>
</html>
