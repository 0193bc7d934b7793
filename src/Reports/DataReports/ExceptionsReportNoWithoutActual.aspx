<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.DataReports.ExceptionsReportNoWithoutActual" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title><asp:Literal ID="TitleLiteral" runat="server" Text="Open lines without material" /></title></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate>
<asp:Panel ID="DirectionPanel" runat="server">
    <h2><asp:Label ID="ReportTitleLabel" runat="server" Text="Open lines without material" /></h2>
    <asp:Label ID="DateStringTitleLabel" runat="server" Text="Due date:" />
    <asp:DropDownList ID="ddlLateOrderColumnDate" runat="server">
        <asp:ListItem Value="2" Text="Requested delivery date" />
        <asp:ListItem Value="3" Text="Planned delivery date" />
    </asp:DropDownList>
    <asp:Label ID="DateFromTitleLabel" runat="server" Text="From:" />
    <uc:CYBERIOReadOnlyTxtBox ID="txtFromDate" runat="server" />
    <cc:requiredValidator ID="RequiredValidator1" runat="server" ControlToValidate="txtFromDate" />
    <uc:CyberioCalendar ID="CyberioCalendar1" runat="server" TargetControlID="txtFromDate" />
    <asp:Label ID="DateTillTitleLabel" runat="server" Text="Till:" />
    <uc:CYBERIOReadOnlyTxtBox ID="txtToDate" runat="server" />
    <cc:requiredValidator ID="RequiredValidator2" runat="server" ControlToValidate="txtToDate" />
    <uc:CyberioCalendar ID="Calendar1" runat="server" TargetControlID="txtToDate" />
    <asp:Button ID="CreateReportButton" runat="server" Text="Show report" OnClick="Submit" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
    <asp:ImageButton ID="ExportToExcelButton" runat="server" Visible="false" AlternateText="Export to Excel" OnClick="ExportToExcel" CausesValidation="false" />
    <asp:GridView ID="DataGrid" runat="server" AutoGenerateColumns="false" EmptyDataText="No open lines without material in these dates">
        <Columns>
            <asp:BoundField DataField="CustomerName" HeaderText="Customer" />
            <asp:BoundField DataField="ContractorName" HeaderText="Contractor" />
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
            <asp:BoundField DataField="ProductDescription" HeaderText="Product" />
            <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
            <asp:TemplateField HeaderText="Requested delivery"><ItemTemplate><%# FormatDate(Eval("RequestedDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Planned delivery"><ItemTemplate><%# FormatDate(Eval("PlannedDelivaryDate")) %></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="DataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="OpenLinesWithoutMaterial" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
