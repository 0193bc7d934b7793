<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.GalveRoReports.MissingOrdersReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>Missing orders</title></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <h2><asp:Label ID="PageTitleLabel" runat="server" Text="Open work orders without an order number" /></h2>
    <asp:RadioButtonList ID="DatesLimitRBL" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="DatesChanged">
        <asp:ListItem Value="0" Text="All dates" Selected="True" /><asp:ListItem Value="1" Text="Between dates" />
    </asp:RadioButtonList>
    <asp:Panel ID="DatesPanel" runat="server" Visible="false">
        <asp:DropDownList ID="DateTypeDDL" runat="server">
            <asp:ListItem Value="1" Text="Send date" /><asp:ListItem Value="2" Text="Requested delivery date" /><asp:ListItem Value="3" Text="Planned delivery date" />
        </asp:DropDownList>
        <asp:Label ID="DateFromTitleLabel" runat="server" Text="From:" />
        <uc:CYBERIOReadOnlyTxtBox ID="txtFromDate" runat="server" />
        <cc:requiredValidator ID="RequiredValidator1" runat="server" ControlToValidate="txtFromDate" />
        <uc:CyberioCalendar ID="CyberioCalendar1" runat="server" TargetControlID="txtFromDate" />
        <asp:Label ID="DateTillTitleLabel" runat="server" Text="Till:" />
        <uc:CYBERIOReadOnlyTxtBox ID="txtToDate" runat="server" />
        <cc:requiredValidator ID="RequiredValidator2" runat="server" ControlToValidate="txtToDate" />
        <uc:CyberioCalendar ID="Calendar1" runat="server" TargetControlID="txtToDate" />
    </asp:Panel>
    <asp:Label ID="ContractorWONTitleLabel" runat="server" Text="Contractor work order:" /> <asp:TextBox ID="ContractorWONTextBox" runat="server" />
    <asp:Label ID="CustomerWONTitleLabel" runat="server" Text="Customer work order:" /> <asp:TextBox ID="CustomerWONTextBox" runat="server" />
    <asp:Button ID="GenerateReportButton" runat="server" Text="Show report" OnClick="ReloadReport" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
    <asp:ImageButton ID="ExportImageButton" runat="server" AlternateText="Export to Excel" OnClick="ExportToExcel" CausesValidation="false" />
    <asp:GridView ID="ReportGridview" runat="server" AutoGenerateColumns="false" DataSourceID="ReportDataSource" EmptyDataText="No missing orders">
        <Columns>
            <asp:BoundField DataField="CustomerName" HeaderText="Customer" />
            <asp:BoundField DataField="ContractorName" HeaderText="Contractor" />
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
            <asp:BoundField DataField="CustomerCatalougeCode" HeaderText="Catalogue code" />
            <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
            <asp:BoundField DataField="SendDate" HeaderText="Sent" DataFormatString="{0:d}" />
            <asp:BoundField DataField="RequestedDelivaryDate" HeaderText="Requested delivery" DataFormatString="{0:d}" />
            <asp:BoundField DataField="PlannedDelivaryDate" HeaderText="Planned delivery" DataFormatString="{0:d}" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="ReportDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="GalveRo_MissingOrdersReport" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
