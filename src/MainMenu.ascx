<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="MainMenu.ascx.cs" Inherits="LANVOVEX.MainMenu" %>
<ul class="SC_Menu">
<% if (rowEnabled(100)) { %><li><a href="/IXVALIN/default.aspx"><%= LANVOVEX.Dictionary.Translate("Menu.Home") %></a></li><% } %>
<% if (rowEnabled(200)) { %><li><a href="/IXVALIN/Default.aspx?IsClient=1"><asp:Literal ID="InventoryMenuCustomer" runat="server" Text="<%$ Dict: Menu.InventoryCustomer %>" /></a></li><% } %>
<% if (rowEnabled(210)) { %><li class="SC_Sub"><a href="/Reports/reportsParams.aspx?userRole=Client"><asp:Literal ID="DataViewsMenuCustomer" runat="server" Text="<%$ Dict: Menu.DataViewsCustomer %>" /></a></li><% } %>
<% if (rowEnabled(220)) { %><li class="SC_Sub"><a href="/IXVALIN/dataTransfer.aspx?isclient=true"><asp:Literal ID="DataTransferMenuCustomer" runat="server" Text="<%$ Dict: Menu.DataTransferCustomer %>" /></a></li><% } %>
<% if (rowEnabled(230)) { %><li class="SC_Sub"><a href="/IXVALIN/SubContractors.aspx"><asp:Literal ID="MySuppliersMenu" runat="server" Text="<%$ Dict: Menu.MySuppliers %>" /></a></li><% } %>
<% if (rowEnabled(240)) { %><li class="SC_Sub"><a href="/Reports/AdvReportsViewer.aspx"><%= LANVOVEX.Dictionary.Translate("Menu.ExceptionsReport") %></a></li><% } %>
<% if (rowEnabled(300)) { %><li><a href="/IXVALIN/Default.aspx"><asp:Literal ID="InventoryMenuSupplier" runat="server" Text="<%$ Dict: Menu.InventorySupplier %>" /></a></li><% } %>
<% if (rowEnabled(310)) { %><li class="SC_Sub"><a href="/Reports/reportsParams.aspx?userRole=Contructor"><asp:Literal ID="DataViewsMenuSupplier" runat="server" Text="<%$ Dict: Menu.DataViewsSupplier %>" /></a></li><% } %>
<% if (rowEnabled(320)) { %><li class="SC_Sub"><a href="/IXVALIN/WoDownload.aspx"><asp:Literal ID="DataTransferMenuSupplier" runat="server" Text="<%$ Dict: Menu.DataTransferSupplier %>" /></a></li><% } %>
<% if (rowEnabled(330)) { %><li class="SC_Sub"><a href="/IXVALIN/Client.aspx"><asp:Literal ID="MyClientsMenu" runat="server" Text="<%$ Dict: Menu.MyClients %>" /></a></li><% } %>
<% if (rowEnabled(340)) { %><li class="SC_Sub"><a href="/IXVALIN/ApprovedMaterialsInProcess.aspx"><%= LANVOVEX.Dictionary.Translate("Menu.ApprovedMaterials") %></a></li><% } %>
<% if (rowEnabled(400)) { %><li><a href="/IXVALIN/Messages.aspx"><%= LANVOVEX.Dictionary.Translate("Menu.Messages") %></a></li><% } %>
<% if (rowEnabled(500)) { %><li><a href="/IXVALIN/UserInfo.aspx"><%= LANVOVEX.Dictionary.Translate("Menu.UserInfo") %></a></li><% } %>
<% if (rowEnabled(600)) { %><li><a href="/IXVALIN/Alerts.aspx"><asp:Literal ID="AlertsMenu" runat="server" Text="<%$ Dict: Menu.Alerts %>" /></a></li><% } else { %><li class="SC_Disabled"><asp:Literal ID="AlertsMenuDisabled" runat="server" Text="<%$ Dict: Menu.Alerts %>" /></li><% } %>
<% if (rowEnabled(700)) { %><li><a href="/Reports/advancedRptParams.aspx"><asp:Literal ID="AdvancedReportsMenu" runat="server" Text="<%$ Dict: Menu.AdvancedReports %>" /></a></li><% } else { %><li class="SC_Disabled"><asp:Literal ID="AdvancedReportsMenuDisabled" runat="server" Text="<%$ Dict: Menu.AdvancedReports %>" /></li><% } %>
<% if (rowEnabled(800)) { %><li><a href="/IXVALIN/contractorSearch2.aspx"><%= LANVOVEX.Dictionary.Translate("Menu.SearchSuppliers") %></a></li><% } %>
<% if (!rowEnabled(200) && !rowEnabled(300)) { %><li class="SC_Disabled"><asp:Literal ID="InventoryMenuDisabled" runat="server" Text="<%$ Dict: Menu.Inventory %>" /></li><li class="SC_Disabled"><asp:Literal ID="DataTransferMenuDisabled" runat="server" Text="<%$ Dict: Menu.DataTransfer %>" /></li><li class="SC_Disabled"><asp:Literal ID="MyContractorsMenuDisabled" runat="server" Text="<%$ Dict: Menu.MySuppliers %>" /></li><% } %>
<% if (UserLoggedIn()) { %><li><asp:LinkButton ID="Literal12" runat="server" OnClick="Literal12_Click" Text="<%$ Dict: Master.Logout %>" /></li><% } %>
</ul>
