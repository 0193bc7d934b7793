<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.ChartReports.DataFlowReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title><asp:Literal ID="TitleLiteral" runat="server" Text="Step time deviation" /></title></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:Panel ID="DirectionPanel" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <asp:HiddenField ID="UserRoleHiddenField" runat="server" />
    <h2><asp:Label ID="PageTitleLabel" runat="server" Text="Step time deviation" /></h2>
    <asp:Panel ID="DemoPanel1" runat="server">Choose the partner organization, or all of them.</asp:Panel>
    <asp:Label ID="OrganizationTitleLabel" runat="server" Text="Organization:" />
    <asp:DropDownList ID="ddlOrgs" runat="server" DataTextField="OrganizationName" DataValueField="OrganizationId" OnLoad="ddlOrgs_Load" /><br />
    <asp:Label ID="DateStringTitleLabel" runat="server" Text="Work orders by:" />
    <asp:DropDownList ID="DateTypeDDL" runat="server">
        <asp:ListItem Value="1" Text="Send date" /><asp:ListItem Value="2" Text="Requested delivery date" />
        <asp:ListItem Value="3" Text="Planned delivery date" /><asp:ListItem Value="4" Text="Actual delivery date" />
    </asp:DropDownList>
    <asp:Panel ID="DemoPanel2" runat="server">Choose the period of the work orders.</asp:Panel>
    <asp:Label ID="DateFromTitleLabel" runat="server" Text="From:" />
    <uc:CYBERIOReadOnlyTxtBox ID="txtFromDate" runat="server" />
    <cc:requiredValidator ID="RequiredValidator1" runat="server" ControlToValidate="txtFromDate" />
    <uc:CyberioCalendar ID="CyberioCalendar1" runat="server" TargetControlID="txtFromDate" />
    <asp:Label ID="DateTillTitleLabel" runat="server" Text="Till:" />
    <uc:CYBERIOReadOnlyTxtBox ID="txtToDate" runat="server" />
    <cc:requiredValidator ID="RequiredValidator2" runat="server" ControlToValidate="txtToDate" />
    <uc:CyberioCalendar ID="Calendar1" runat="server" TargetControlID="txtToDate" /><br />
    <asp:Panel ID="DemoPanel3" runat="server">Choose the step: the days from one date to the other are counted.</asp:Panel>
    <asp:Label ID="SelectDateFromTitleLabel" runat="server" Text="From date:" />
    <asp:DropDownList ID="FromDateDDL" runat="server">
        <asp:ListItem Value="1" Text="Send date" /><asp:ListItem Value="2" Text="Requested delivery date" />
        <asp:ListItem Value="3" Text="Planned delivery date" /><asp:ListItem Value="4" Text="Actual delivery date" />
    </asp:DropDownList>
    <asp:Label ID="SelectDateTillTitleLabel" runat="server" Text="Till date:" />
    <asp:DropDownList ID="TillDateDDL" runat="server">
        <asp:ListItem Value="1" Text="Send date" /><asp:ListItem Value="2" Text="Requested delivery date" />
        <asp:ListItem Value="3" Text="Planned delivery date" /><asp:ListItem Value="4" Text="Actual delivery date" Selected="True" />
    </asp:DropDownList>
    <asp:Panel ID="DemoPanel4" runat="server">Press the button to draw the chart.</asp:Panel>
    <asp:Button ID="GenerateReportButton" runat="server" Text="Show report" OnClick="GenerateReport" />
    <asp:UpdateProgress ID="Progress" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
    <asp:Panel ID="DemoChartPanel" runat="server" Visible="false">Work orders by the work days the step took.</asp:Panel>
    <asp:Chart ID="DataFlowChart" runat="server" Visible="false">
        <Titles><asp:Title Name="Title1" Text="Work orders by work days of the step" /></Titles>
        <Series><asp:Series Name="Work orders" ChartType="Column" ChartArea="ChartArea1" /></Series>
        <ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas>
    </asp:Chart>
</ContentTemplate></asp:UpdatePanel>
</asp:Panel>
</form>
</body>
</html>
