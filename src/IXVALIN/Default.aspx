<%@ Page Title="LANVOVEX" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.Bll.BasePage" %>
<%-- The frame only: the work-order list (class gridBasePage) takes this page over when it comes into the build. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server" />
