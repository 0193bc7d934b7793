<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.DataReports.ErrorsLog" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title><asp:Literal ID="TitleLiteral" runat="server" Text="System errors" /></title></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:Panel ID="DirectionPanel" runat="server">
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate>
    <h2><asp:Label ID="PageTitleLabel" runat="server" Text="System errors" /></h2>
    <asp:Panel ID="DemoPanel" runat="server">Choose the dates of the errors.</asp:Panel>
    <asp:Panel ID="ReportsDefinitionPanel" runat="server">
        <asp:Label ID="DateFromTitleLabel" runat="server" Text="From:" />
        <uc:CYBERIOReadOnlyTxtBox ID="txtFromDate" runat="server" />
        <cc:requiredValidator ID="RequiredValidator1" runat="server" ControlToValidate="txtFromDate" />
        <uc:CyberioCalendar ID="CyberioCalendar1" runat="server" TargetControlID="txtFromDate" />
        <asp:Label ID="DateTillTitleLabel" runat="server" Text="Till:" />
        <uc:CYBERIOReadOnlyTxtBox ID="txtToDate" runat="server" />
        <cc:requiredValidator ID="RequiredValidator2" runat="server" ControlToValidate="txtToDate" />
        <uc:CyberioCalendar ID="Calendar1" runat="server" TargetControlID="txtToDate" />
        <asp:Button ID="GenerateReportButton" runat="server" Text="Show report" OnClick="GenerateReport" />
    </asp:Panel>
    <asp:UpdateProgress ID="Progress" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
    <asp:Panel ID="ReportPanel" runat="server" Visible="false">
        <asp:GridView ID="ErrorsGridview" runat="server" AutoGenerateColumns="false" EmptyDataText="No errors in these dates">
            <Columns>
                <asp:BoundField DataField="timeReceived" HeaderText="Time" />
                <asp:BoundField DataField="Message" HeaderText="Message" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
</ContentTemplate></asp:UpdatePanel>
</asp:Panel>
</form>
</body>
</html>
