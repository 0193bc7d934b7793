<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="MessagesWindow.ascx.cs" Inherits="LANVOVEX.IXVALIN.MessagesWindow" %>
<div class="SC_Messages">
    <asp:Repeater ID="Repeater1" runat="server">
        <ItemTemplate>
            <div class="SC_Message"><b><%# Eval("MsgTitle") %></b> <small><%# Eval("OrgName") %>, <%# Eval("DateCreated") %></small><br /><%# Eval("MsgTextShort") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:LinkButton ID="btnMsg" runat="server" OnClick="btnMsg_Click" Text="<%$ Dict: Master.AllMessages %>" />
</div>
