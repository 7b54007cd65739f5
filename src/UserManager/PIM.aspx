<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="PIM.aspx.cs" Inherits="LS.UserManager.PIM" Title="Personal Information" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:SmartImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Change Email" ToolTip="Change Email" PostBackUrl="~/UserManager/ChangeEmail.aspx" />
    <cc1:SmartImageButton ID="ibtnChangePwd" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Change Password" ToolTip="Change Password" PostBackUrl="~/UserManager/AccountManager.aspx" />
    <h3><asp:Label ID="lblFunction" runat="server" Text="Personal Information" /></h3>
    <asp:FormView ID="fvPersonInfo" runat="server" DataSourceID="odsPersonInfo" DataKeyNames="UserID">
        <ItemTemplate>
            <table>
                <tr><td>User ID:</td><td><asp:Label ID="UserIDLabel" runat="server" Text='<%# Eval("UserID") %>' /></td></tr>
                <tr><td>Name:</td><td><asp:Label ID="UserNameLabel" runat="server" Text='<%# Eval("UserName") %>' /></td></tr>
                <tr><td>Department:</td><td><asp:Label ID="DeptNameLabel" runat="server" Text='<%# Eval("DeptName") %>' /></td></tr>
                <tr><td>Job title:</td><td><asp:Label ID="JobTitleNameLabel" runat="server" Text='<%# Eval("JobTitleName") %>' /></td></tr>
                <tr><td>Group:</td><td><asp:Label ID="GroupNameLabel" runat="server" Text='<%# Eval("GroupName") %>' /></td></tr>
                <tr><td>E-mail:</td><td><asp:Label ID="EmailLabel" runat="server" Text='<%# Eval("Email") %>' /></td></tr>
            </table>
        </ItemTemplate>
    </asp:FormView>
    <asp:ObjectDataSource ID="odsPersonInfo" runat="server" TypeName="BusinessLogic.UserManager.UserInfoManagerBLL" SelectMethod="GetUserByID">
        <SelectParameters>
            <asp:SessionParameter Name="userID" SessionField="UserID" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
