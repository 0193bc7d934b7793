<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.GalveRoReports.OpenUserAlerts" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>My alerts</title></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <h2><asp:Label ID="PageTitleLabel" runat="server" Text="Rows marked by my alerts" /></h2>
    <asp:Label ID="OrganizationsTitleLabel" runat="server" Text="Organizations:" />
    <asp:RadioButtonList ID="OrganizationsRadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="ReloadOrgs">
        <asp:ListItem Value="0" Text="All" Selected="True" />
    </asp:RadioButtonList>
    <asp:DropDownList ID="ddlContractors" runat="server" DataTextField="OrganizationName" DataValueField="OrganizationId" />
    <asp:DropDownList ID="ddlCustomers" runat="server" DataTextField="OrganizationName" DataValueField="OrganizationId" />
    <asp:RadioButtonList ID="DatesLimitRBL" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="DatesChanged">
        <asp:ListItem Value="0" Text="All dates" Selected="True" /><asp:ListItem Value="1" Text="Between dates" />
    </asp:RadioButtonList>
    <asp:Panel ID="DatesPanel" runat="server" Visible="false">
        <asp:DropDownList ID="DateTypeDDL" runat="server"><asp:ListItem Value="1" Text="Marked" /><asp:ListItem Value="2" Text="Closed" /></asp:DropDownList>
        <asp:Label ID="DateFromTitleLabel" runat="server" Text="From:" />
        <uc:CYBERIOReadOnlyTxtBox ID="txtFromDate" runat="server" />
        <cc:requiredValidator ID="RequiredValidator1" runat="server" ControlToValidate="txtFromDate" />
        <uc:CyberioCalendar ID="CyberioCalendar1" runat="server" TargetControlID="txtFromDate" />
        <asp:Label ID="DateTillTitleLabel" runat="server" Text="Till:" />
        <uc:CYBERIOReadOnlyTxtBox ID="txtToDate" runat="server" />
        <cc:requiredValidator ID="RequiredValidator2" runat="server" ControlToValidate="txtToDate" />
        <uc:CyberioCalendar ID="Calendar1" runat="server" TargetControlID="txtToDate" />
    </asp:Panel>
    <asp:RadioButtonList ID="AlertIdRBL" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="alertRBLChange">
        <asp:ListItem Value="0" Text="All alerts" Selected="True" /><asp:ListItem Value="1" Text="One alert" />
    </asp:RadioButtonList>
    <asp:DropDownList ID="UserAlertsDDL" runat="server" Visible="false" DataSourceID="UserAlertsDataSource" DataTextField="AlertName" DataValueField="AlertId" />
    <asp:RadioButtonList ID="OpenClosedRDL" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1" Text="Open" Selected="True" /><asp:ListItem Value="0" Text="Closed" />
    </asp:RadioButtonList>
    <asp:Button ID="GenerateReportButton" runat="server" Text="Show report" OnClick="ReloadReport" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress><br />
    <asp:Button ID="CloseSelectedButton" runat="server" OnClick="CloseSelected" CausesValidation="false" />
    <asp:ImageButton ID="ExportImageButton" runat="server" AlternateText="Export to Excel" OnClick="ExportToExcel" CausesValidation="false" />
    <asp:GridView ID="ReportGridview" runat="server" AutoGenerateColumns="false" DataSourceID="ReportDataSource" EmptyDataText="No marked rows">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate><asp:CheckBox ID="CloseCheckBox" runat="server" /><asp:HiddenField ID="MarkingIdHiddenField" runat="server" Value='<%# Eval("MarkingId") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="AlertName" HeaderText="Alert" />
            <asp:BoundField DataField="PartnerName" HeaderText="Organization" />
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
            <asp:BoundField DataField="CustomerCatalougeCode" HeaderText="Catalogue code" />
            <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
            <asp:BoundField DataField="MarkDate" HeaderText="Marked" DataFormatString="{0:d}" />
            <asp:BoundField DataField="CloseDate" HeaderText="Closed" DataFormatString="{0:d}" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="CloseSelectedButton2" runat="server" OnClick="CloseSelected" CausesValidation="false" />
    <asp:SqlDataSource ID="ReportDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="GalveRo_OpenUserAlerts" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
    <asp:SqlDataSource ID="UserAlertsDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="GalveRo_GetUserAlerts" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
