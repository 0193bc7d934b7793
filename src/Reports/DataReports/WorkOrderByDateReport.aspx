<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.DataReports.WorkOrderByDateReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title><asp:Literal ID="TitleLiteral" runat="server" Text="Work orders by dates" /></title></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:Panel ID="DirectionPanel" runat="server">
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate>
    <asp:HiddenField ID="UserRoleHiddenField" runat="server" />
    <asp:Panel ID="DemoPanel" runat="server">Choose the organization, the date type and the dates.</asp:Panel>
    <h2><asp:Label ID="PageTitleLabel" runat="server" Text="Work orders by dates" /></h2>
    <asp:Panel ID="ReportDefinitionsPanel" runat="server">
        <asp:Label ID="OrganizationTitleLabel" runat="server" Text="Organization:" />
        <asp:DropDownList ID="ddlOrgs" runat="server" DataTextField="OrganizationName" DataValueField="OrganizationId" OnLoad="ddlOrgs_Load" />
        <asp:Label ID="DateStringTitleLabel" runat="server" Text="Date:" />
        <asp:DropDownList ID="ddlLateOrderColumnDate" runat="server">
            <asp:ListItem Value="1" Text="Send date" />
            <asp:ListItem Value="2" Text="Requested delivery date" />
            <asp:ListItem Value="3" Text="Planned delivery date" />
            <asp:ListItem Value="4" Text="Actual delivery date" />
        </asp:DropDownList>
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
                <asp:GridView ID="ActualReportGridview" runat="server" AutoGenerateColumns="false" EmptyDataText="No work orders in these dates">
                    <Columns>
                        <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
                        <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
                        <asp:BoundField DataField="ProductDescription" HeaderText="Product" />
                        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
                        <asp:TemplateField HeaderText="Send date"><ItemTemplate><%# FormatDate(Eval("SendDate")) %></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Requested delivery"><ItemTemplate><%# FormatDate(Eval("RequestedDelivaryDate")) %></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Planned delivery"><ItemTemplate><%# FormatDate(Eval("PlannedDelivaryDate")) %></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Actual delivery"><ItemTemplate><%# FormatDate(Eval("ActualDelivaryDate")) %></ItemTemplate></asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </ItemTemplate>
        </asp:Repeater>
    </asp:Panel>
</ContentTemplate></asp:UpdatePanel>
</asp:Panel>
</form>
</body>
</html>
