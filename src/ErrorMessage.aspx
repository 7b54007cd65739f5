<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ErrorMessage.aspx.cs" Inherits="LS.ErrorMessage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Error</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>An error occurred</h3>
        <asp:Label ID="lblDetailError" runat="server" /><br />
        <asp:Button ID="btnClose" runat="server" Text="Close" OnClientClick="window.close();return false;" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClientClick="history.back();return false;" />
    </form>
</body>
</html>
