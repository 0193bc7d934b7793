<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.TPTRawDataView" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>TPT raw data</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate>
    <h3><asp:Label ID="ActualTitleLabel" runat="server" Text="Life-cycle stage changes" /></h3>
    <asp:Label ID="PickDateTitleLabel" runat="server" Text="Dates" />
    <asp:Label ID="FromDateTitleLabel" runat="server" Text="from:" />
    <asp:DropDownList ID="DatesFromDDL" runat="server" DataSourceID="DatesDataSource" DataTextField="TheDate" DataValueField="TheDate" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="RefreshData">
        <asp:ListItem Value="" Text="All" /></asp:DropDownList>
    <asp:Label ID="TillDateTitleLabel" runat="server" Text="till:" />
    <asp:DropDownList ID="DatesTillDDL" runat="server" DataSourceID="DatesDataSource" DataTextField="TheDate" DataValueField="TheDate" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="RefreshData">
        <asp:ListItem Value="" Text="All" /></asp:DropDownList>
    <asp:Label ID="PickOldLifeCycleStage" runat="server" Text="Old stage:" />
    <asp:DropDownList ID="OldLifeCycleStageDDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RefreshData">
        <asp:ListItem Value="1000" Text="All" /><asp:ListItem Value="0" Text="0 new" /><asp:ListItem Value="1" Text="1 planned" /><asp:ListItem Value="2" Text="2 sent" />
        <asp:ListItem Value="3" Text="3 quoted" /><asp:ListItem Value="4" Text="4 approved" /><asp:ListItem Value="5" Text="5 delivered" />
    </asp:DropDownList>
    <asp:Label ID="PickNewLifeCycleStage" runat="server" Text="New stage:" />
    <asp:DropDownList ID="NewLifeCycleStageDDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RefreshData">
        <asp:ListItem Value="0" Text="All" /><asp:ListItem Value="1" Text="1 planned" /><asp:ListItem Value="2" Text="2 sent" />
        <asp:ListItem Value="3" Text="3 quoted" /><asp:ListItem Value="4" Text="4 approved" /><asp:ListItem Value="5" Text="5 delivered" />
    </asp:DropDownList>
    <asp:Label ID="WorkOrderIdPickTitleLabel" runat="server" Text="Work order:" />
    <asp:DropDownList ID="WorkOrderIdDDL" runat="server" DataSourceID="WorkOrderIdsDataSource" DataTextField="WorkOrderId" DataValueField="WorkOrderId" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="RefreshData">
        <asp:ListItem Value="0" Text="All" /></asp:DropDownList>
    <asp:ImageButton ID="ExportToExcel1" runat="server" AlternateText="Export to Excel" OnClick="ExportToExcel" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
    <asp:SqlDataSource ID="DatesDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="SELECT DISTINCT CONVERT(varchar(10), [Date], 23) AS TheDate FROM TableTPTRawData ORDER BY TheDate" />
    <asp:SqlDataSource ID="WorkOrderIdsDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="SELECT DISTINCT WorkOrderId FROM TableTPTRawData ORDER BY WorkOrderId" />
    <asp:GridView ID="RawDataGridview" runat="server" AutoGenerateColumns="false" DataSourceID="TPTRawDataSource" ShowHeaderWhenEmpty="true" EmptyDataText="No stage changes">
        <Columns>
            <asp:BoundField DataField="WorkOrderId" HeaderText="Work order id" />
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
            <asp:BoundField DataField="Date" HeaderText="Date" />
            <asp:BoundField DataField="OldLifeCycleStage" HeaderText="Old stage" />
            <asp:BoundField DataField="NewLifeCycleStage" HeaderText="New stage" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="TPTRawDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="TPT_GetRawData" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
