<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.GalveRoReports.DeadInventoryReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>Dead inventory</title></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <asp:HiddenField ID="IsClientHiddenField" runat="server" />
    <h2><asp:Label ID="PageTitlePanel" runat="server" Text="Dead inventory" /></h2>
    <asp:Label ID="SendDateTitleLabel" runat="server" Text="Sent and not updated since:" />
    <uc:CYBERIOReadOnlyTxtBox ID="txtFromDate" runat="server" />
    <cc:requiredValidator ID="txtFromDateRequiredValidator" runat="server" ControlToValidate="txtFromDate" />
    <uc:CyberioCalendar ID="CyberioCalendar1" runat="server" TargetControlID="txtFromDate" /><br />
    <asp:Label ID="OrganizationsTitleLabel" runat="server" />
    <asp:DropDownList ID="ddlOrgs" runat="server" DataTextField="OrganizationName" DataValueField="OrganizationId" /><br />
    <asp:Label ID="ContractorWONTitleLabel" runat="server" Text="Contractor work order:" /> <asp:TextBox ID="ContractorWONTextBox" runat="server" />
    <asp:Label ID="CustomerWONTitleLabel" runat="server" Text="Customer work order:" /> <asp:TextBox ID="CustomerWONTextBox" runat="server" />
    <asp:Button ID="GenerateReportButton" runat="server" Text="Show report" OnClick="GenerateReportClick" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
    <asp:ImageButton ID="ExportImageButton" runat="server" AlternateText="Export to Excel" OnClick="ExportToExcel" CausesValidation="false" />
    <asp:GridView ID="ReportGridview" runat="server" AutoGenerateColumns="false" EmptyDataText="No dead inventory">
        <Columns>
            <asp:BoundField DataField="PartnerName" HeaderText="Organization" />
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
            <asp:BoundField DataField="CustomerCatalougeCode" HeaderText="Catalogue code" />
            <asp:BoundField DataField="ProductDescription" HeaderText="Product" />
            <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
            <asp:BoundField DataField="SendDate" HeaderText="Sent" DataFormatString="{0:d}" />
            <asp:BoundField DataField="PlannedDelivaryDate" HeaderText="Planned delivery" DataFormatString="{0:d}" />
            <asp:BoundField DataField="UpdateDate" HeaderText="Last update" DataFormatString="{0:d}" />
            <asp:BoundField DataField="IdleDays" HeaderText="Idle days" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="ReportDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="GalveRo_DeadInventoryReport" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
