<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.ApprovedMaterialsInProcess" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>Approved materials in process</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:UpdatePanel ID="ActualUpdatePanel" runat="server"><ContentTemplate>
    <h3><asp:Label ID="ActualTitleLabel" runat="server" Text="Delivered raw material without the supplier's approval" /></h3>
    <asp:Label ID="ActualDDLTitleLabel" runat="server" Text="Delivered more than (work days):" />
    <asp:DropDownList ID="ActualDropDownList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ActualRefresh">
        <asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" Selected="True" /><asp:ListItem Value="5" /><asp:ListItem Value="10" />
    </asp:DropDownList>
    <asp:Label ID="ActualYesNoTitleLabel" runat="server" Text="Without 'NO' items:" />
    <asp:DropDownList ID="ActualYesNoDDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ActualRefresh">
        <asp:ListItem Value="0" Text="No" /><asp:ListItem Value="1" Text="Yes" />
    </asp:DropDownList>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
    <asp:ImageButton ID="ExportToExcel1" runat="server" AlternateText="Export to Excel" OnClick="ExportToExcel" />
    <asp:GridView ID="ActualGridview" runat="server" AutoGenerateColumns="false" DataSourceID="ActualDataSource" EmptyDataText="No work orders">
        <Columns>
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
            <asp:BoundField DataField="TextFieldA" HeaderText="Item" />
            <asp:BoundField DataField="CustomerCatalougeCode" HeaderText="Catalogue code" />
            <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
            <asp:TemplateField HeaderText="Delivered"><ItemTemplate><%# FormatDate(Eval("ActualDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Since"><ItemTemplate><%# CalculateTimeSince(Eval("ActualDelivaryDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Overdue"><ItemTemplate><%# CalculateOverdueTime(Eval("ActualDelivaryDate"), "1") %></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
<h3><asp:Label ID="SupplierApprovalTitleLabel" runat="server" Text="Raw material approved by the supplier, not delivered" /></h3>
<asp:UpdatePanel ID="SupplierApprovalUpdatePanel" runat="server"><ContentTemplate>
    <asp:Label ID="SupplierApprovalDDLTitleLabel" runat="server" Text="Approved more than (work days):" />
    <asp:DropDownList ID="SupplierApprovalDropDownList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SupplierApprovalRefresh">
        <asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" Selected="True" /><asp:ListItem Value="5" /><asp:ListItem Value="10" />
    </asp:DropDownList>
    <asp:Label ID="SupplierApprovalYesNoTitleLabel" runat="server" Text="Without 'NO' items:" />
    <asp:DropDownList ID="SupplierApprovalYeNoDDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SupplierApprovalRefresh">
        <asp:ListItem Value="0" Text="No" /><asp:ListItem Value="1" Text="Yes" />
    </asp:DropDownList>
    <asp:ImageButton ID="ExportToExcel2" runat="server" AlternateText="Export to Excel" OnClick="ExportToExcel" />
    <asp:UpdateProgress ID="Report1UpdateProgress" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
    <asp:GridView ID="SupplierApprovalGrid" runat="server" AutoGenerateColumns="false" DataSourceID="SupplierApprovalDataSource" EmptyDataText="No work orders">
        <Columns>
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
            <asp:BoundField DataField="TextFieldA" HeaderText="Item" />
            <asp:BoundField DataField="CustomerCatalougeCode" HeaderText="Catalogue code" />
            <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
            <asp:TemplateField HeaderText="Approved"><ItemTemplate><%# FormatDate(Eval("DateFieldA")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Since"><ItemTemplate><%# CalculateTimeSince(Eval("DateFieldA")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Overdue"><ItemTemplate><%# CalculateOverdueTime(Eval("DateFieldA"), "2") %></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
<asp:SqlDataSource ID="ActualDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
    SelectCommand="SELECT CustomerWorkOrderNumber, ContractorWorkOrderNumber, TextFieldA = CASE WHEN LEN(TextFieldA) > 0 THEN TextFieldA ELSE ContractorCatalogueCode END, CustomerCatalougeCode, Quantity, ActualDelivaryDate FROM TableWorkOrder WHERE CustomerId = 25 AND ContractorId = 46 AND ActualDelivaryDate < @CutOffDate AND DateFieldA IS NULL AND (@YesNo = '0' OR CustomerCatalougeCode NOT LIKE '%NO%') AND [dbo].TPT_isRM(TextFieldA, ContractorCatalogueCode) = 1 ORDER BY ActualDelivaryDate ASC">
    <SelectParameters><asp:Parameter Name="YesNo" DefaultValue="0" /></SelectParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="SupplierApprovalDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
    SelectCommand="SELECT CustomerWorkOrderNumber, ContractorWorkOrderNumber, TextFieldA = CASE WHEN LEN(TextFieldA) > 0 THEN TextFieldA ELSE ContractorCatalogueCode END, CustomerCatalougeCode, Quantity, DateFieldA FROM TableWorkOrder WHERE CustomerId = 25 AND ContractorId = 46 AND DateFieldA < @CutOffDate AND ActualDelivaryDate IS NULL AND (@YesNo = '0' OR CustomerCatalougeCode NOT LIKE '%NO%') AND [dbo].TPT_isRM(TextFieldA, ContractorCatalogueCode) = 1 ORDER BY DateFieldA ASC">
    <SelectParameters><asp:Parameter Name="YesNo" DefaultValue="0" /></SelectParameters>
</asp:SqlDataSource>
</form>
</body>
</html>
