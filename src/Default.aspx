<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="LANVOVEX.Default" %>
<!DOCTYPE html>
<html><head><title>LANVOVEX</title></head>
<body><form id="form1" runat="server"></form></body></html>
