<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="LS.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Login</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" OnAsyncPostBackError="ScriptManager1_AsyncPostBackError" />
        <table>
            <tr>
                <td><asp:Label ID="lblUserID" runat="server" Text="User ID:" /></td>
                <td><asp:TextBox ID="txtUserID" runat="server" /><asp:Label ID="lblStar" runat="server" Text="*" />
                    <asp:RequiredFieldValidator ID="rfvUserID" runat="server" ControlToValidate="txtUserID" ErrorMessage="Please enter the user ID." Display="Dynamic" />
                    <ajaxToolkit:ValidatorCalloutExtender ID="vceUserID" runat="server" TargetControlID="rfvUserID" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPassword" runat="server" Text="Password:" /></td>
                <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /><asp:Label ID="Label1" runat="server" Text="*" />
                    <asp:RequiredFieldValidator ID="rfvPassword" runat="server" ControlToValidate="txtPassword" ErrorMessage="Please enter the password." Display="Dynamic" />
                    <ajaxToolkit:ValidatorCalloutExtender ID="vcePassword" runat="server" TargetControlID="rfvPassword" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="chkCreateCookie" runat="server" Text="Remember me" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Label ID="lblMessage" runat="server" ForeColor="Red" Visible="false" /><br />
                <cc1:SmartImageButton ID="ibtnSubmit" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Login" ToolTip="Login" OnClick="ibtnSubmit_Click" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
