<%@ Page Language="C#" MasterPageFile="~/Modal.Master" AutoEventWireup="true" CodeBehind="Finished.aspx.cs" Inherits="LS.Action.Finished" Title="Finish Sign-off" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblFunction" runat="server" Text="Finish Sign-off" Font-Bold="true" /><br />
            Line Stop ID: <asp:TextBox ID="txtLineStopID" runat="server" />
            <asp:DropDownList ID="ddlFinishState" runat="server">
                <asp:ListItem Value="-1" Text="All" />
                <asp:ListItem Value="0" Text="Unfinished" />
                <asp:ListItem Value="1" Text="Finished" />
            </asp:DropDownList>
            <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Search" ToolTip="Search" OnClick="ImageButton1_Click" />
            <asp:HiddenField ID="hfState" runat="server" />
            <cc1:SmartGridView ID="gvFinished" runat="server" DataSourceID="dtsFinished" DataKeyNames="PreventID" AutoGenerateColumns="false" AllowPaging="true" PageSize="8"
                OnRowDataBound="gvFinished_RowDataBound" OnPageIndexChanged="gvFinished_PageIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="LineStopID" HeaderText="Line Stop ID" />
                    <asp:BoundField DataField="PreventContent" HeaderText="Measure" />
                    <asp:BoundField DataField="UserName" HeaderText="Responsible" />
                    <asp:BoundField DataField="PreFinishedDate" HeaderText="Expected" DataFormatString="{0:yyyy-MM-dd}" />
                    <asp:BoundField DataField="FinishedDate" HeaderText="Finished" DataFormatString="{0:yyyy-MM-dd}" />
                    <asp:TemplateField HeaderText="State">
                        <ItemTemplate>
                            <asp:HiddenField ID="hfFinishState" runat="server" Value='<%# Eval("State") %>' />
                            <asp:Label ID="lblFinishState" runat="server" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsFinished" runat="server" TypeName="BusinessLogic.Action.FinishedBLL" SelectMethod="GetFinishedTask" OnSelecting="dtsFinished_Selecting">
                <SelectParameters>
                    <asp:Parameter Name="PreventID" Type="Int32" />
                    <asp:ControlParameter Name="lineStopID" ControlID="txtLineStopID" PropertyName="Text" Type="String" />
                    <asp:Parameter Name="userID" Type="String" />
                    <asp:Parameter Name="state" Type="Int32" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:FormView ID="fvFinished" runat="server" DataSourceID="dtsfvFinished" OnPreRender="fvFinished_PreRender">
                <ItemTemplate>
                    <asp:HiddenField ID="hfPreventID" runat="server" Value='<%# Eval("PreventID") %>' />
                    <asp:HiddenField ID="hfFinishedID" runat="server" Value='<%# Eval("FinishedID") %>' />
                    <asp:HiddenField ID="hfstate" runat="server" Value='<%# Eval("State") %>' OnDataBinding="hfstate_DataBinding" />
                    Line Stop ID: <asp:Label ID="lblLineStopID" runat="server" Text='<%# Eval("LineStopID") %>' /><br />
                    Measure: <%# Eval("PreventContent") %><br />
                    Responsible: <%# Eval("UserName") %><br />
                    Expected finish date: <asp:Label ID="Label2" runat="server" Text='<%# Eval("PreFinishedDate", "{0:yyyy-MM-dd}") %>' />
                    new: <asp:TextBox ID="PreFinishedDateTextBox" runat="server" /><br />
                    Reason for a new date:<br />
                    <asp:TextBox ID="HistroyMemoTextBox" runat="server" Text='<%# Eval("HistoryMemo") %>' TextMode="MultiLine" Width="500px" /><br />
                    Actual finish date: <asp:TextBox ID="TextBox2" runat="server" ReadOnly="true" /><br />
                    Memo:<br />
                    <asp:TextBox ID="MemoTextBox" runat="server" Text='<%# Eval("Memo") %>' TextMode="MultiLine" Width="500px" /><br />
                    <asp:Button ID="btnfinish" runat="server" Text="Finished" OnClick="btnfinish_Click" OnPreRender="btnfinish_PreRender" />
                    <asp:Button ID="UpdateButton" runat="server" Text="Save" OnClick="UpdateButton_Click" />
                </ItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsfvFinished" runat="server" TypeName="BusinessLogic.Action.FinishedBLL" SelectMethod="GetFinishedTask"
                OnSelecting="dtsfvFinished_Selecting" OnSelected="dtsfvFinished_Selected" OnUpdated="dtsfvFinished_Updated">
                <SelectParameters>
                    <asp:ControlParameter Name="PreventID" ControlID="gvFinished" PropertyName="SelectedValue" Type="Int32" />
                    <asp:ControlParameter Name="lineStopID" ControlID="txtLineStopID" PropertyName="Text" Type="String" />
                    <asp:Parameter Name="userID" Type="String" />
                    <asp:Parameter Name="state" Type="Int32" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel5" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
