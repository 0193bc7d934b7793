<%@ Page Title="LANVOVEX" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.WoDownload" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><%= LANVOVEX.Dictionary.Translate("WoDownload.Title") %></h2>
    <asp:HiddenField ID="isClientHidden" runat="server" />
    <p><%= LANVOVEX.Dictionary.Translate("WoDownload.Partner") %>
       <asp:DropDownList ID="ContractorIdDdl" runat="server" DataTextField="OrganizationName" DataValueField="OrganizationId" OnDataBound="ContractorIdDdl_DataBound" /></p>
    <p><asp:RadioButton ID="RadioButton1" runat="server" GroupName="dates" AutoPostBack="true" OnCheckedChanged="RadioButton1_CheckedChanged" Text="<%$ Dict: WoDownload.FromDate %>" />
       <asp:Panel ID="fromPanel" runat="server"><asp:TextBox ID="fromDateBox" runat="server" /> (dd/MM/yyyy)</asp:Panel></p>
    <p><asp:RadioButton ID="RadioButton2" runat="server" GroupName="dates" AutoPostBack="true" OnCheckedChanged="RadioButton2_CheckedChanged" Text="<%$ Dict: WoDownload.BetweenDates %>" />
       <asp:Panel ID="fromToPanel" runat="server"><asp:TextBox ID="FromDateBoxes" runat="server" /> - <asp:TextBox ID="ToDateBoxes" runat="server" /> (dd/MM/yyyy)</asp:Panel></p>
    <p><%= LANVOVEX.Dictionary.Translate("WoDownload.Format") %>
       <asp:DropDownList ID="formatDdl" runat="server"><asp:ListItem Value="csv">CSV</asp:ListItem><asp:ListItem Value="xml">XML</asp:ListItem></asp:DropDownList></p>
    <p><asp:Button ID="btnOk" runat="server" OnClick="btnOk_Click1" Text="<%$ Dict: WoDownload.Download %>" />
       <asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" Text="<%$ Dict: WoDownload.Cancel %>" /></p>
    <asp:Label ID="errBox" runat="server" ForeColor="Red" />
</asp:Content>
