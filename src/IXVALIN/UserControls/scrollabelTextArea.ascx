<%@ Control Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.UserControls.scrollabelTextArea" %>
<asp:Panel ID="containerPanel" runat="server" ScrollBars="Auto"><asp:Label ID="currLabel" runat="server" /></asp:Panel>
