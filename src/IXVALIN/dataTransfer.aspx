<%@ Page Title="LANVOVEX" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.dataTransfer" %>
<asp:Content ID="Content0" ContentPlaceHolderID="titleHolder" runat="server"><asp:Literal ID="Literal21" runat="server" Text="<%$ Dict: dataTransfer.Title %>" /></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Literal ID="DataTransferTitle" runat="server" Text="<%$ Dict: dataTransfer.Title %>" /></h2>
    <p><asp:Button ID="uploadButton" runat="server" Text="<%$ Dict: dataTransfer.Upload %>" /></p>
    <p><asp:Button ID="DownloadButton" runat="server" Text="<%$ Dict: dataTransfer.Download %>" /></p>
</asp:Content>
