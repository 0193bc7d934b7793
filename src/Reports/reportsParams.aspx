<%@ Page Title="Reports" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.Reports.reportsParams" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="NewReports" runat="server" GroupingText="Reports">
        <asp:HyperLink ID="WorkOrderByDatesReportLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=OrdersByDates" Text="Work orders by dates" /><br />
        <asp:HyperLink ID="InventoryReportLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=OpenOrders" Text="Open orders inventory" /><br />
        <asp:HyperLink ID="OpenLateWorkOrdersReport" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=LateOrders" Text="Late work orders" /><br />
        <asp:HyperLink ID="RelatedOrganizationsSummaryLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=RelatedOrganizationsSummary" Text="Related organizations summary" /><br />
        <asp:HyperLink ID="CanceledOrdersReportLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=CanceledWorkOrders" Text="Cancelled work orders" />
    </asp:Panel>
    <asp:Panel ID="GalveRoReports" runat="server" GroupingText="GalveRo reports">
        <asp:HyperLink ID="DeadInventoryReportLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=DeadInventory" Text="Dead inventory" /><br />
        <asp:HyperLink ID="AlertReportLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=OpenAlerts" Text="Open alerts" /><br />
        <asp:HyperLink ID="MissingOrdersReportLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=MissingOrders" Text="Missing orders" /><br />
        <asp:HyperLink ID="LastOrderReport" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=LastOrder" Text="Last order" />
    </asp:Panel>
    <asp:Panel ID="OldReports" runat="server" GroupingText="Report viewer">
        <table>
            <tr><td><asp:Label ID="lblReports" runat="server" Text="Report:" /></td>
                <td><asp:DropDownList ID="ddlReports" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlReports_SelectedIndexChanged" OnPreRender="ddlReports_PreRender">
                    <asp:ListItem Value="1" Text="Inventory balance" />
                    <asp:ListItem Value="2" Text="Open and late work orders" />
                    <asp:ListItem Value="3" Text="Related organizations" />
                    <asp:ListItem Value="4" Text="Quantities" />
                    <asp:ListItem Value="5" Text="System errors" />
                    <asp:ListItem Value="6" Text="Cancelled work orders" />
                    <asp:ListItem Value="7" Text="Late work orders" />
                    <asp:ListItem Value="1001" Text="On-time delivery" />
                    <asp:ListItem Value="1002" Text="Self rating" />
                    <asp:ListItem Value="1003" Text="Average work order duration" />
                    <asp:ListItem Value="1004" Text="Quantities per month" />
                    <asp:ListItem Value="1005" Text="Inventory balance by dates" />
                    <asp:ListItem Value="1006" Text="Delivered quantities" />
                </asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblOrg" runat="server" Text="Organization:" /></td>
                <td><asp:DropDownList ID="ddlOrgs" runat="server" DataTextField="OrganizationName" DataValueField="OrganizationId" OnLoad="ddlOrgs_Load" OnPreRender="ddlOrgs_PreRender" /></td></tr>
            <tr id="lblBetween" runat="server" visible="false"><td>From:</td>
                <td><uc:CYBERIOReadOnlyTxtBox ID="txtFromDate" runat="server" />
                    <uc:CyberioCalendar ID="CyberioCalendar1" runat="server" TargetControlID="txtFromDate" /></td></tr>
            <tr id="lblBetween2" runat="server" visible="false"><td>Till:</td>
                <td><uc:CYBERIOReadOnlyTxtBox ID="txtToDate" runat="server" />
                    <cc:BiggerThenEqualDateValidator ID="BiggerThenEqualDateValidator1" runat="server" ControlToValidate="txtToDate" ControlToCompare="txtFromDate" />
                    <uc:CyberioCalendar ID="Calendar1" runat="server" TargetControlID="txtToDate" /></td></tr>
            <tr><td></td>
                <td><asp:DropDownList ID="ddlLateOrderColumnDate" runat="server" Visible="false">
                        <asp:ListItem Value="2" Text="RequestedDelivaryDate" />
                        <asp:ListItem Value="3" Text="PlannedDelivaryDate" />
                    </asp:DropDownList>
                    <asp:DropDownList ID="columnListDdl" runat="server" Visible="false">
                        <asp:ListItem Value="0" Text="Choose a date column" />
                        <asp:ListItem Value="1" Text="SendDate" />
                        <asp:ListItem Value="2" Text="RequestedDelivaryDate" />
                        <asp:ListItem Value="3" Text="PlannedDelivaryDate" />
                        <asp:ListItem Value="4" Text="ActualDelivaryDate" />
                    </asp:DropDownList>
                    <asp:RangeValidator ID="columnListDdlValidator" runat="server" ControlToValidate="columnListDdl" Type="Integer" MinimumValue="1" MaximumValue="4" ErrorMessage="Choose a date column" Display="Dynamic" Visible="false" /></td></tr>
        </table>
        <asp:Panel ID="panelErr" runat="server" Visible="false"><asp:Label ID="lblErr" runat="server" Visible="false" /></asp:Panel>
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
        <asp:Button ID="btnSubmit" runat="server" Text="Show report" OnClick="btnSubmit_OnClick" />
        <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_OnClick" CausesValidation="false" />
    </asp:Panel>
</asp:Content>
