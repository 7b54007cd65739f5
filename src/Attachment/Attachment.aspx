<%@ Page Language="C#" MasterPageFile="~/Modal.Master" AutoEventWireup="true" CodeBehind="Attachment.aspx.cs" Inherits="LS.Attachment.Attachment" Title="Attachment" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="pnl" runat="server">
        Step:
        <asp:LinkButton ID="LinkButton1" runat="server" CommandArgument="1" OnCommand="Step_Command" Text="Detail Fill" />
        <asp:LinkButton ID="LinkButton2" runat="server" CommandArgument="2" OnCommand="Step_Command" Text="Team Build" />
        <asp:LinkButton ID="LinkButton3" runat="server" CommandArgument="3" OnCommand="Step_Command" Text="Work Around" />
        <asp:LinkButton ID="LinkButton4" runat="server" CommandArgument="4" OnCommand="Step_Command" Text="Analysis" />
        <asp:LinkButton ID="LinkButton5" runat="server" CommandArgument="5" OnCommand="Step_Command" Text="Prevention" />
        <asp:LinkButton ID="LinkButton6" runat="server" CommandArgument="6" OnCommand="Step_Command" Text="Effect Track" />
    </asp:Panel>
    <asp:HiddenField ID="hfLineStopID" runat="server" />
    <asp:HiddenField ID="hfStopReasonID" runat="server" />
    <asp:HiddenField ID="hfStep" runat="server" />
    <asp:HiddenField ID="hfAttach" runat="server" />
    Attachment:
    <asp:DropDownList ID="ddlAttach" runat="server" DataSourceID="dtsAttach" DataTextField="Path" DataValueField="Path" AutoPostBack="true"
        OnDataBound="ddlAttach_DataBound" OnSelectedIndexChanged="ddlAttach_SelectedIndexChanged" />
    <asp:Button ID="btnDownload" runat="server" Text="Download" OnClick="btnDownload_Click" />
    <asp:Button ID="bteDel" runat="server" Text="Delete" OnClick="bteDel_Click" OnClientClick="return confirm('Delete this attachment?');" /><br />
    <asp:FileUpload ID="fu" runat="server" />
    <asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" />
    <cc1:DataTableSource ID="dtsAttach" runat="server" TypeName="BusinessLogic.Action.Attachment" SelectMethod="GetAttachment" OnSelecting="dtsAttach_Selecting">
        <SelectParameters>
            <asp:ControlParameter Name="lineStopID" ControlID="hfLineStopID" PropertyName="Value" Type="String" />
            <asp:ControlParameter Name="step" ControlID="hfStep" PropertyName="Value" Type="Int32" />
        </SelectParameters>
    </cc1:DataTableSource>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress2" runat="server" AssociatedUpdatePanelID="UpdatePanel4">
        <ProgressTemplate>Working...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
