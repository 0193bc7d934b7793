<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.BulkUpdate2" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title><asp:Literal ID="TitleLiteral" runat="server" Text="Bulk update" /></title>
    <link href="../Style/Ixvalin_Stylesheet_v9.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td><asp:Label ID="DateStringTitleLabel" runat="server" Text="Date" /></td>
                    <td><asp:DropDownList ID="DateTypeDDL" runat="server">
                            <asp:ListItem Value="PlannedDelivaryDate" Text="Planned delivery date" />
                            <asp:ListItem Value="RequestedDelivaryDate" Text="Requested delivery date" />
                            <asp:ListItem Value="SendDate" Text="Send date" />
                        </asp:DropDownList></td>
                    <td><asp:Label ID="DateFromTitleLabel" runat="server" Text="From" /></td>
                    <td><uc:CYBERIOReadOnlyTxtBox ID="txtFromDate" runat="server" />
                        <cc:requiredValidator ID="RequiredValidator1" runat="server" ControlToValidate="txtFromDate" ValidationGroup="Population" />
                        <uc:CyberioCalendar ID="CyberioCalendar11" runat="server" TargetControlID="txtFromDate" /></td>
                    <td><asp:Label ID="DateTillTitleLabel" runat="server" Text="Till" /></td>
                    <td><uc:CYBERIOReadOnlyTxtBox ID="txtToDate" runat="server" />
                        <cc:requiredValidator ID="RequiredValidator2" runat="server" ControlToValidate="txtToDate" ValidationGroup="Population" />
                        <uc:CyberioCalendar ID="CyberioCalendar12" runat="server" TargetControlID="txtToDate" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="ProjectTitleLabel" runat="server" Text="Project" /></td>
                    <td><asp:TextBox ID="ProjectTextBox" runat="server" /></td>
                    <td><asp:Label ID="OrganizationTitleLabel" runat="server" Text="Organization" /></td>
                    <td><asp:DropDownList ID="ddlOrgs" runat="server" DataTextField="OrganizationName" DataValueField="OrganizationId" /></td>
                    <td colspan="2"><asp:Button ID="SetPopulationButton" runat="server" Text="Show" OnClick="SetPopulation" ValidationGroup="Population" /></td>
                </tr>
            </table>
            <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
                <ProgressTemplate>Working...</ProgressTemplate>
            </asp:UpdateProgress>
            <asp:Panel ID="ResultsPanel" runat="server" Visible="false">
                <table>
                    <tr><td><asp:CheckBox ID="PlannedDeliveryDateCB" runat="server" Text="Shift planned delivery date by" /></td>
                        <td><asp:TextBox ID="PlannedDaysText" runat="server" Columns="4" /> <asp:Label ID="PlannedDaysLabel" runat="server" Text="days" /></td></tr>
                    <tr><td><asp:CheckBox ID="RequestedDeliveryDateCB" runat="server" Text="Shift requested delivery date by" /></td>
                        <td><asp:TextBox ID="RequestedDaysText" runat="server" Columns="4" /> <asp:Label ID="RequestedDaysLabel" runat="server" Text="days" /></td></tr>
                    <tr><td><asp:CheckBox ID="PriorityCB" runat="server" Text="Set priority" /></td>
                        <td><asp:TextBox ID="PriorityText" runat="server" Columns="4" /></td></tr>
                    <tr><td><asp:CheckBox ID="RemarksCB" runat="server" Text="Set remarks" /></td>
                        <td><asp:TextBox ID="RemarksTextBox" runat="server" TextMode="MultiLine" /></td></tr>
                </table>
                <asp:Button ID="ActionButton" runat="server" Text="Update selected rows" OnClick="BulkUpdateClick" />
                <asp:Label ID="ErrorLabel" runat="server" />
                <asp:GridView ID="PopulationGrid" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:CheckBox ID="SelectedCheckBox" runat="server" />
                                <asp:HiddenField ID="WorkOrderIdHF" runat="server" Value='<%# Eval("WorkOrderId") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="WorkOrderId" HeaderText="Id" />
                        <asp:BoundField DataField="PartnerName" HeaderText="Organization" />
                        <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
                        <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
                        <asp:BoundField DataField="Project" HeaderText="Project" />
                        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
                        <asp:BoundField DataField="SendDate" HeaderText="Send date" DataFormatString="{0:dd/MM/yyyy}" />
                        <asp:BoundField DataField="RequestedDelivaryDate" HeaderText="Requested delivery date" DataFormatString="{0:dd/MM/yyyy}" />
                        <asp:BoundField DataField="PlannedDelivaryDate" HeaderText="Planned delivery date" DataFormatString="{0:dd/MM/yyyy}" />
                        <asp:BoundField DataField="CustomerPriority" HeaderText="Priority" />
                        <asp:BoundField DataField="Remarks" HeaderText="Remarks" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <asp:SqlDataSource ID="RecordsDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
                SelectCommand="BulkUpdate_Population" SelectCommandType="StoredProcedure">
        <SelectParameters></SelectParameters>
    </asp:SqlDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</form>
</body>
</html>
