<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.DataReports.LateOrdersReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>Late orders</title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="DirectionPanel" runat="server">
    <asp:HiddenField ID="UserRoleHiddenField" runat="server" />
    <h2>Late orders</h2>
    <asp:Panel ID="DemoPanel1" runat="server">Choose an organization, or all of them.</asp:Panel>
    Organization: <asp:DropDownList ID="ddlOrgs" runat="server" DataTextField="OrganizationName" DataValueField="OrganizationId" OnLoad="ddlOrgs_Load" />
    <asp:Panel ID="DemoPanel2" runat="server">Choose the due date the lateness is measured against.</asp:Panel>
    Due date: <asp:DropDownList ID="ddlLateOrderColumnDate" runat="server">
        <asp:ListItem Value="2" Text="Requested delivery date" />
        <asp:ListItem Value="3" Text="Planned delivery date" />
    </asp:DropDownList>
    <asp:Panel ID="DemoPanel3" runat="server">Open orders are late when their due date has passed.</asp:Panel>
    <asp:CheckBox ID="OpenOrdersCheckBox" runat="server" Text="Open orders" Checked="true" />
    <asp:Panel ID="DemoPanel4" runat="server">Closed orders are late when they were delivered after their due date.</asp:Panel>
    <asp:CheckBox ID="ClosedCheckbox" runat="server" Text="Closed orders" />
    <asp:Panel ID="DemoPanel5" runat="server">Press the button to show the report.</asp:Panel>
    <asp:Button ID="GenerateReportButton" runat="server" Text="Show report" OnClick="GenerateReport" />
    <asp:Panel ID="DemoPanel6" runat="server" Visible="false">Each organization has a table of its late orders.</asp:Panel>
    <asp:Panel ID="ReportTablesPanel" runat="server" Visible="false">
        <asp:Panel ID="OrgListPanel" runat="server">
            <asp:Repeater ID="ReportOrganizationsAnchorsRepeater" runat="server">
                <ItemTemplate><a href='#org<%# Eval("OrganizationId") %>'><%# Eval("OrganizationName") %></a>&nbsp; </ItemTemplate>
            </asp:Repeater>
        </asp:Panel>
        <asp:Repeater ID="FullReportRepeater" runat="server" OnItemDataBound="OnFullRepeaterItemCreated">
            <ItemTemplate>
                <h3><a name='org<%# Eval("OrganizationId") %>'></a><%# Eval("OrganizationName") %></h3>
                <asp:HiddenField ID="OrganizationIdHiddenField" runat="server" Value='<%# Eval("OrganizationId") %>' />
                <asp:GridView ID="ActualReportGridview" runat="server" AutoGenerateColumns="false" EmptyDataText="No late orders">
                    <Columns>
                        <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
                        <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
                        <asp:BoundField DataField="ProductDescription" HeaderText="Product" />
                        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
                        <asp:TemplateField HeaderText="Requested delivery"><ItemTemplate><%# FormatDate(Eval("RequestedDelivaryDate")) %></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Planned delivery"><ItemTemplate><%# FormatDate(Eval("PlannedDelivaryDate")) %></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Actual delivery"><ItemTemplate><%# FormatDate(Eval("ActualDelivaryDate")) %></ItemTemplate></asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </ItemTemplate>
        </asp:Repeater>
    </asp:Panel>
</asp:Panel>
</form>
</body>
</html>
