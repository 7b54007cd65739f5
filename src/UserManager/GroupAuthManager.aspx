<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="GroupAuthManager.aspx.cs" Inherits="LS.UserManager.GroupAuthManager" Title="Group Auth Manager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblUserGroup" runat="server" Text="User group:" />
            <asp:DropDownList ID="ddlUserGroup" runat="server" DataSourceID="odsBindUserGroup" DataTextField="GroupName" DataValueField="GroupID"
                AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlUserGroup_SelectedIndexChanged">
                <asp:ListItem>Please select</asp:ListItem>
            </asp:DropDownList>
            <cc1:SmartImageButton ID="imgEditDept" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Departments" ToolTip="Departments" PostBackUrl="~/UserManager/DeptManager.aspx" />
            <asp:Button ID="btnReloadUserGroup" runat="server" Text="Reload Groups" OnClick="btnReloadUserGroup_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplMessage" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" Visible="false" />
            <asp:LinkButton ID="lbtnSetting" runat="server" Text="Set up the rights of this group" Visible="false" OnClick="lbtnSetting_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:ObjectDataSource ID="odsBindUserGroup" runat="server" TypeName="BusinessLogic.UserManager.UserGroupManagerBLL" SelectMethod="GetAllUserGroup" />
    <asp:UpdatePanel ID="uplAuth" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlAuth" runat="server" Visible="false" />
            <asp:Panel ID="pnlDoSumbit" runat="server" OnPreRender="pnlDoSumbit_PreRender">
                <asp:Button ID="btnUpdate" runat="server" Text="Update" Enabled="false" OnClick="btnUpdate_Click" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <ajaxToolkit:UpdatePanelAnimationExtender ID="UpdatePanelAnimationExtender1" runat="server" TargetControlID="uplAuth">
        <Animations><OnUpdating><ScriptAction Script="ll();" /></OnUpdating><OnUpdated><ScriptAction Script="ll2();" /></OnUpdated></Animations>
    </ajaxToolkit:UpdatePanelAnimationExtender>
</asp:Content>
