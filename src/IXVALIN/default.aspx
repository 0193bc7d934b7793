<%@ Page Title="LANVOVEX" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN._default" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="SC_Dashboard">
    <div class="SC_Box">
        <h3><asp:Literal ID="SuppliersGraphTitle" runat="server" Text="<%$ Dict: Home.CurrentActivity %>" /></h3>
        <asp:Chart ID="CurrentActivityChart" runat="server" Width="520" Height="260">
            <Series>
                <asp:Series Name="Pending" ChartType="Column" Color="#00A8EB" IsValueShownAsLabel="true" />
                <asp:Series Name="Billing" ChartType="Column" Color="#929396" IsValueShownAsLabel="true" />
            </Series>
            <ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas>
        </asp:Chart>
    </div>
    <div class="SC_Box">
        <h3><asp:Literal ID="AlertsHeaderTitle" runat="server" Text="<%$ Dict: Home.Alerts %>" /></h3>
        <asp:Repeater ID="AlertsRepeater" runat="server" DataSourceID="AlertsRepeaterDataSource">
            <ItemTemplate><div class="SC_AlertLegend"><%# ReturnAlertColorDiv() %><%# Eval("AlertName") %> (<%# Eval("OpenCount") %>)</div></ItemTemplate>
        </asp:Repeater>
        <asp:SqlDataSource ID="AlertsRepeaterDataSource" runat="server" EnableViewState="false" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
            SelectCommand="HomeAlerts" SelectCommandType="StoredProcedure" />
        <table class="SC_AlertCharts"><tr>
            <td><%= LANVOVEX.Dictionary.Translate("Home.Alerts05") %>: <asp:Literal ID="Totals05Literal" runat="server" /><asp:Label ID="Totals05Label" runat="server" CssClass="red" />
                <asp:Chart ID="Alerts05Chart" runat="server" Width="160" Height="200"><ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas></asp:Chart></td>
            <td><%= LANVOVEX.Dictionary.Translate("Home.Alerts610") %>: <asp:Literal ID="Totals610Literal" runat="server" /><asp:Label ID="Totals610Label" runat="server" CssClass="red" />
                <asp:Chart ID="Alerts610Chart" runat="server" Width="160" Height="200"><ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas></asp:Chart></td>
            <td><%= LANVOVEX.Dictionary.Translate("Home.Alerts11") %>: <asp:Literal ID="Totals1015Literal" runat="server" /><asp:Label ID="Totals1015Label" runat="server" CssClass="red" />
                <asp:Chart ID="Alerts1015Chart" runat="server" Width="160" Height="200"><ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas></asp:Chart></td>
        </tr></table>
        <h4><%= LANVOVEX.Dictionary.Translate("Home.LatestAlerts") %></h4>
        <asp:Repeater ID="AlertsListRepeater" runat="server" DataSourceID="AlertsListDataSource">
            <HeaderTemplate><table class="SC_AlertsList"></HeaderTemplate>
            <ItemTemplate><tr class='<%# (bool)Eval("IsCritical") ? "red" : "" %>'><td><%# Eval("DateCreated", "{0:dd/MM/yyyy}") %></td><td><%# Eval("AlertName") %></td>
                <td><%# Eval("CustomerWorkOrderNumber") %></td><td><%# Eval("ContractorWorkOrderNumber") %></td></tr></ItemTemplate>
            <FooterTemplate></table></FooterTemplate>
        </asp:Repeater>
        <asp:SqlDataSource ID="AlertsListDataSource" runat="server" EnableViewState="false" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
            SelectCommand="HomeAlertsList" SelectCommandType="StoredProcedure" />
    </div>
    <div class="SC_Box">
        <asp:FormView ID="UploadPercentFormVlew" runat="server" DataSourceID="UploadPercentDataSource">
            <ItemTemplate><h3><%= LANVOVEX.Dictionary.Translate("Home.UploadPercent") %>: <span class="SC_UploadPercent"><%# Eval("UploadPercent") %>%</span></h3></ItemTemplate>
        </asp:FormView>
        <asp:SqlDataSource ID="UploadPercentDataSource" runat="server" EnableViewState="false" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
            SelectCommand="HomeUploadPercent" SelectCommandType="StoredProcedure" />
        <asp:Label ID="LastOrganizationalUpload" runat="server" />
    </div>
    <div class="SC_Box">
        <h3><asp:HyperLink ID="OnTimeDeliveryLink" runat="server" NavigateUrl="~/Reports/DataReports/OtdYieldReport.aspx" Text="<%$ Dict: Home.OnTimeDelivery %>" /></h3>
        <asp:Repeater ID="onTimeDeliveryRepeater" runat="server" DataSourceID="OnTimeDeliveryDataSource" OnItemDataBound="LoadOnTimeDeliveryChart">
            <ItemTemplate><div class="SC_Doughnut"><asp:HiddenField ID="DataHiddenField" runat="server" Value='<%# Eval("Percentage") %>' />
                <asp:Chart ID="OnTimeDeliveryChart" runat="server" Width="120" Height="120">
                    <Series><asp:Series Name="Series1" ChartType="Doughnut" /></Series>
                    <ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas>
                </asp:Chart>
                <asp:Literal ID="PercentageLitetal" runat="server" /> <%# Eval("OrganizationName") %></div></ItemTemplate>
        </asp:Repeater>
        <asp:SqlDataSource ID="OnTimeDeliveryDataSource" runat="server" EnableViewState="false" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
            SelectCommand="HomeOnTimeDelivery" SelectCommandType="StoredProcedure" />
    </div>
    <div class="SC_Box">
        <h3><asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Reports/DataReports/OtdYieldReport.aspx" Text="<%$ Dict: Home.SupplierYield %>" /></h3>
        <asp:Repeater ID="SuppliersYieldRepeater" runat="server" DataSourceID="SupplierYieldDataSource">
            <ItemTemplate><%# YieldDivTitle(Eval("Yield")) %><span><%# Eval("OrganizationName") %></span> <%# YieldDivLength(Eval("Yield")) %></div></ItemTemplate>
        </asp:Repeater>
        <asp:SqlDataSource ID="SupplierYieldDataSource" runat="server" EnableViewState="false" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
            SelectCommand="HomeSupplierYield" SelectCommandType="StoredProcedure" />
    </div>
</div>
</asp:Content>
