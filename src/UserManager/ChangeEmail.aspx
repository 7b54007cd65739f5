<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="ChangeEmail.aspx.cs" Inherits="LS.UserManager.ChangeEmail" Title="Change Email" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:SmartImageButton ID="ibtnView" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Personal Information" ToolTip="Personal Information" PostBackUrl="~/UserManager/PIM.aspx" CausesValidation="false" />
    <cc1:SmartImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Change Email" ToolTip="Change Email" PostBackUrl="~/UserManager/ChangeEmail.aspx" CausesValidation="false" />
    <asp:Panel ID="pnlChangeEmail" runat="server">
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Label ID="lblNewEmail" runat="server" Text="New e-mail:" />
                <asp:TextBox ID="txtNewEmail" runat="server" /><asp:Label ID="lblStar" runat="server" Text="*" ForeColor="Red" />
                <asp:RequiredFieldValidator ID="rfvNewEmail" runat="server" ControlToValidate="txtNewEmail" ErrorMessage="Please enter the new e-mail address." Display="None" />
                <asp:RegularExpressionValidator ID="revNewEmail" runat="server" ControlToValidate="txtNewEmail" ErrorMessage="Please enter a valid e-mail address." Display="None"
                    ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" />
                <ajaxToolkit:ValidatorCalloutExtender ID="vcerfvNewEmail" runat="server" TargetControlID="rfvNewEmail" />
                <ajaxToolkit:ValidatorCalloutExtender ID="vcerevNewEmail" runat="server" TargetControlID="revNewEmail" />
                <asp:Panel ID="pnlDoSumbit" runat="server" OnPreRender="pnlDoSumbit_PreRender">
                    <asp:Button ID="btnUpdateEmail" runat="server" Text="Update" OnClick="btnUpdateEmail_Click" />
                </asp:Panel>
                <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:UpdatePanelAnimationExtender ID="UpdatePanelAnimationExtender1" runat="server" TargetControlID="UpdatePanel1">
        <Animations><OnUpdating><ScriptAction Script="ll();" /></OnUpdating><OnUpdated><ScriptAction Script="ll2();" /></OnUpdated></Animations>
    </ajaxToolkit:UpdatePanelAnimationExtender>
</asp:Content>
