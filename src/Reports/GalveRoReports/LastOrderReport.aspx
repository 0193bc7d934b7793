<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.GalveRoReports.LastOrderReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>Last order</title></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <h2><asp:Label ID="PageTitlePanel" runat="server" Text="Last order of each item" /></h2>
    <asp:RadioButtonList ID="OpenClosedRBL" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1" Text="Open" Selected="True" /><asp:ListItem Value="0" Text="Delivered" />
    </asp:RadioButtonList>
    <asp:Label ID="DateFromTitleLabel" runat="server" Text="Sent from:" />
    <uc:CYBERIOReadOnlyTxtBox ID="txtFromDate" runat="server" />
    <uc:CyberioCalendar ID="CyberioCalendar11" runat="server" TargetControlID="txtFromDate" />
    <asp:Label ID="DateTillTitleLabel" runat="server" Text="till:" />
    <uc:CYBERIOReadOnlyTxtBox ID="txtToDate" runat="server" />
    <uc:CyberioCalendar ID="CyberioCalendar12" runat="server" TargetControlID="txtToDate" />
    <asp:Button ID="ClearDatesButton" runat="server" Text="Clear dates" OnClick="ClearDates" />
    <asp:Button ID="GenerateReportButton" runat="server" Text="Show report" OnClick="GenerateReport" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
    <asp:Panel ID="ReportPanel" runat="server" Visible="false">
        <asp:ImageButton ID="ExportImageButton" runat="server" AlternateText="Export to Excel" OnClick="ExportToExcel" />
        <asp:GridView ID="ReportGridview" runat="server" AutoGenerateColumns="false" EmptyDataText="No orders">
            <Columns>
                <asp:BoundField DataField="CustomerName" HeaderText="Customer" />
                <asp:BoundField DataField="ContractorName" HeaderText="Contractor" />
                <asp:BoundField DataField="CustomerCatalougeCode" HeaderText="Catalogue code" />
                <asp:BoundField DataField="ProductDescription" HeaderText="Product" />
                <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
                <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
                <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
                <asp:BoundField DataField="SendDate" HeaderText="Sent" DataFormatString="{0:d}" />
                <asp:BoundField DataField="PlannedDelivaryDate" HeaderText="Planned delivery" DataFormatString="{0:d}" />
                <asp:BoundField DataField="ActualDelivaryDate" HeaderText="Actual delivery" DataFormatString="{0:d}" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <asp:SqlDataSource ID="ReportDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="GalveRo_LastOrderReport" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
