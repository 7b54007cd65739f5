<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="DetailFill.aspx.cs" Inherits="LS.DetailFill.DetailFill" Title="Detail Fill" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function EnterTextBox() {
            var e = window.event;
            if (e && e.keyCode == 13) {
                if (e.preventDefault) { e.preventDefault(); } else { e.returnValue = false; }
                document.getElementById('<%= imgSearch.ClientID %>').click();
            }
        }
    </script>
    <div>
        <cc1:SmartImageButton ID="imgBreakDownTime" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Break Down Time" ToolTip="Break Down Time" PostBackUrl="~/DetailFill/BreakDownTimeManager.aspx" CausesValidation="false" />
        <cc1:SmartImageButton ID="imgResume" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Resume" ToolTip="Resume" OnClick="imgResume_Click" CausesValidation="false" />
        <cc1:SmartImageButton ID="imgClose" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Close" ToolTip="Close" OnClick="imgClose_Click" CausesValidation="false" />
        <cc1:SmartImageButton ID="imgSuperAdd" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Superadd" ToolTip="Superadd" OnClick="imgSuperAdd_Click" CausesValidation="false" />
        <cc1:SmartImageButton ID="imgModify" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Modify" ToolTip="Modify" OnClick="imgModify_Click" CausesValidation="false" />
    </div>
    <h3><asp:Label ID="lblTitle" runat="server" Text="Production Line Stop Report" /></h3>
    <asp:UpdatePanel ID="uplDetailTaskList" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblView" runat="server" Text="Line Stops" />
            <asp:Label ID="lblLineStopID" runat="server" Text="LineStopID:" />
            <asp:TextBox ID="txtSearch" runat="server" />
            <asp:ImageButton ID="imgSearch" runat="server" ImageUrl="~/Images/blank.png" AlternateText="Search" ToolTip="Search" OnClick="imgSearch_Click" CausesValidation="false" />
            <cc1:SmartGridView ID="sgvReportTask" runat="server" DataSourceID="dtsDetailTaskList" DataKeyNames="LineStopID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                OnSelectedIndexChanging="sgvReportTask_SelectedIndexChanging" OnPageIndexChanged="sgvReportTask_PageIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="LineStopID" HeaderText="LineStopID" />
                    <asp:BoundField DataField="LineName" HeaderText="Line" />
                    <asp:BoundField DataField="ProductName" HeaderText="Product" />
                    <asp:BoundField DataField="LineStopTime" HeaderText="Stop Time" />
                    <asp:BoundField DataField="LineStartTime" HeaderText="Start Time" />
                    <asp:BoundField DataField="RoundTime" HeaderText="Round Time (min)" />
                </Columns>
                <SelectedRowStyle BackColor="#FFE08C" />
                <EmptyDataTemplate>No line stops.</EmptyDataTemplate>
            </cc1:SmartGridView>
            <cc1:DataTableSource ID="dtsDetailTaskList" runat="server" TypeName="BusinessLogic.DetailFill.DetailFillBLL" SelectMethod="GetDetailTaskList" OnSelecting="dtsDetailTaskList_Selecting" />
            <cc1:DataTableSource ID="dtsDetailTaskListByID" runat="server" TypeName="BusinessLogic.DetailFill.DetailFillBLL" SelectMethod="GetDetailTaskListByID" OnSelecting="dtsDetailTaskListByID_Selecting">
                <SelectParameters>
                    <asp:ControlParameter Name="lineStopID" ControlID="txtSearch" PropertyName="Text" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplOrignalData" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblOrignal" runat="server" Text="Original Data" />
            <asp:FormView ID="fvOrignalData" runat="server" DataSourceID="dtsOrignalData" OnDataBound="fvOrignalData_DataBound">
                <ItemTemplate>
                    LineStopID: <asp:Label ID="LineStopIDLabel" runat="server" Text='<%# Eval("LineStopID") %>' />
                    Line: <asp:Label ID="LineNameLabel" runat="server" Text='<%# Eval("LineName") %>' />
                    Product: <asp:Label ID="ProductNameLabel" runat="server" Text='<%# Eval("ProductName") %>' />
                    Stop Time: <asp:Label ID="LineStopTimeLabel" runat="server" Text='<%# Eval("LineStopTime") %>' />
                    Start Time: <asp:Label ID="LineStartTimeLabel" runat="server" Text='<%# Eval("LineStartTime") %>' />
                    Round Time: <asp:Label ID="RoundTimeLabel" runat="server" Text='<%# Eval("RoundTime") %>' />
                </ItemTemplate>
            </asp:FormView>
            <cc1:DataTableSource ID="dtsOrignalData" runat="server" TypeName="BusinessLogic.DetailFill.DetailFillBLL" SelectMethod="GetReportByLineStopID">
                <SelectParameters>
                    <asp:ControlParameter Name="lineStopID" ControlID="sgvReportTask" PropertyName="SelectedValue" Type="String" />
                </SelectParameters>
            </cc1:DataTableSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplOperate" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblOperate" runat="server" Text="Superadd Report" />
            <asp:Panel ID="pnlOperate" runat="server" Visible="false">
                <table id="myTable" runat="server">
                    <tr>
                        <td><asp:Label ID="lblStopTime" runat="server" Text="Break Down Time (min):" /></td>
                        <td><asp:TextBox ID="txtStopTime" runat="server" /><asp:Label ID="lblTagStopTime" runat="server" Text="*" />
                            <asp:RequiredFieldValidator ID="rfvStopTime" runat="server" ControlToValidate="txtStopTime" ErrorMessage="Please enter the break down time." Display="None" />
                            <asp:RegularExpressionValidator ID="revStopTime" runat="server" ControlToValidate="txtStopTime" ValidationExpression="\d{1,6}" ErrorMessage="The break down time is a number of minutes." Display="None" />
                            <asp:CompareValidator ID="cvStopTime" runat="server" ControlToValidate="txtStopTime" Operator="DataTypeCheck" Type="Integer" ErrorMessage="The break down time is a number of minutes." Display="None" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="vcerfvStopTime" runat="server" TargetControlID="rfvStopTime" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="vcecvStopTime" runat="server" TargetControlID="cvStopTime" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="vcerevStopTime" runat="server" TargetControlID="revStopTime" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDutyDept" runat="server" Text="Duty Department:" /></td>
                        <td><asp:DropDownList ID="ddlDutyDept" runat="server" DataSourceID="dtsDept" DataTextField="DeptName" DataValueField="DeptID" OnDataBound="ddlDutyDept_DataBound" />
                            <asp:Label ID="lblTagDutyDept" runat="server" Text="*" />
                            <asp:CompareValidator ID="cvDutyDept" runat="server" ControlToValidate="ddlDutyDept" Operator="NotEqual" ValueToCompare="0" ErrorMessage="Please select the duty department." Display="None" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="vcecvDutyDept" runat="server" TargetControlID="cvDutyDept" />
                            <cc1:DataTableSource ID="dtsDept" runat="server" TypeName="BusinessLogic.DetailFill.DetailFillBLL" SelectMethod="GetDeptList" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblLineStopReason" runat="server" Text="Stop Reason:" /></td>
                        <td><asp:DropDownList ID="ddlStopReason" runat="server" DataSourceID="dtsStopReason" DataTextField="StopReasonName" DataValueField="StopReasonID" AutoPostBack="true"
                                OnSelectedIndexChanged="ddlStopReason_SelectedIndexChanged" OnDataBound="ddlStopReason_DataBound" CausesValidation="false" />
                            <asp:Label ID="lblTagStopReason" runat="server" Text="*" />
                            <asp:CompareValidator ID="cvStopReason" runat="server" ControlToValidate="ddlStopReason" Operator="NotEqual" ValueToCompare="0" ErrorMessage="Please select the stop reason." Display="None" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="vcecvStopReason" runat="server" TargetControlID="cvStopReason" />
                            <cc1:DataTableSource ID="dtsStopReason" runat="server" TypeName="BusinessLogic.DetailFill.DetailFillBLL" SelectMethod="GetStopReasonList" /></td>
                    </tr>
                    <tr>
                        <td>Round Time (min):</td>
                        <td><asp:TextBox ID="txtRoundTime" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblSupplier" runat="server" Text="Supplier:" /></td>
                        <td><asp:TextBox ID="txtSupplier" runat="server" ReadOnly="true" OnTextChanged="txtSupplier_TextChanged" />
                            <ajaxToolkit:AutoCompleteExtender ID="aceSupplier" runat="server" TargetControlID="txtSupplier" ServicePath="~/Maintenance/AutoComplete.asmx" ServiceMethod="getSupplierNameList" MinimumPrefixLength="1" />
                            <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" CausesValidation="false" Enabled="false" />
                            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" CausesValidation="false" Enabled="false" />
                            <asp:Label ID="lblSMessage" runat="server" ForeColor="Red" /><br />
                            <asp:ListBox ID="lbSupplier" runat="server" Rows="4" Enabled="false" DataTextField="SupplierID" DataValueField="SupplierID" OnDataBound="lbSupplier_DataBound" />
                            <cc1:DataTableSource ID="dtsSupplier" runat="server" TypeName="BusinessLogic.DetailFill.DetailFillBLL" SelectMethod="GetStopReasonSupplierByLineStopID">
                                <SelectParameters>
                                    <asp:ControlParameter Name="lineStopID" ControlID="sgvReportTask" PropertyName="SelectedValue" Type="String" />
                                </SelectParameters>
                            </cc1:DataTableSource></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDescription" runat="server" Text="Description:" /></td>
                        <td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="4" Columns="60" />
                            <asp:RegularExpressionValidator ID="revDescription" runat="server" ControlToValidate="txtDescription" ValidationExpression="[\s\S]{0,1000}" ErrorMessage="The description is at most 1000 characters." Display="None" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="vcerevDescription" runat="server" TargetControlID="revDescription" /></td>
                    </tr>
                    <tr>
                        <td>Team Leader:</td>
                        <td><asp:Label ID="lblDepartment" runat="server" Text="Department:" />
                            <asp:DropDownList ID="ddlDepartment" runat="server" DataSourceID="dtsDepartment" DataTextField="DeptName" DataValueField="DeptID" AutoPostBack="true" CausesValidation="false" OnDataBound="ddlDepartment_DataBound" />
                            <cc1:DataTableSource ID="dtsDepartment" runat="server" TypeName="BusinessLogic.DetailFill.DetailFillBLL" SelectMethod="GetDeptList" /><br />
                            <asp:ListBox ID="lbTeamLeader" runat="server" Rows="5" DataSourceID="dtsTeamLeader" DataTextField="UserName" DataValueField="UserID" />
                            <cc1:DataTableSource ID="dtsTeamLeader" runat="server" TypeName="BusinessLogic.UserManager.UserInfoManagerBLL" SelectMethod="GetUserListByDeptID">
                                <SelectParameters>
                                    <asp:ControlParameter Name="deptID" ControlID="ddlDepartment" PropertyName="SelectedValue" Type="Int32" DefaultValue="0" />
                                </SelectParameters>
                            </cc1:DataTableSource>
                            <asp:Button ID="btnTeamLeader" runat="server" Text="&gt;&gt;" OnClick="btnTeamLeader_Click" CausesValidation="false" />
                            <asp:TextBox ID="txtTeamLeader" runat="server" ReadOnly="true" /><asp:Label ID="lblTagTeamLeader" runat="server" Text="*" />
                            <asp:RequiredFieldValidator ID="rfvTeamLeader" runat="server" ControlToValidate="txtTeamLeader" ErrorMessage="Please choose the team leader." Display="None" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="vcerfvTeamLeader" runat="server" TargetControlID="rfvTeamLeader" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblUpdater" runat="server" Text="Filler:" /></td>
                        <td><asp:TextBox ID="txtUpdater" runat="server" ReadOnly="true" style="display:none" /><asp:Label ID="lblFiller" runat="server" /></td>
                    </tr>
                </table>
                <asp:Button ID="btnViewAttachment" runat="server" Text="View Attachment" OnPreRender="btnViewAttachment_PreRender" CausesValidation="false" UseSubmitBehavior="false" />
                <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
                <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" CausesValidation="false" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uplResult" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMessage" runat="server" ForeColor="Red" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <ajaxToolkit:UpdatePanelAnimationExtender ID="uplaeSubmit" runat="server" TargetControlID="uplOperate" />
</asp:Content>
