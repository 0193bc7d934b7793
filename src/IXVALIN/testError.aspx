<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="testError.aspx.cs" Inherits="LANVOVEX.IXVALIN.testError" %>
<!DOCTYPE html>
<html><head><title>testError</title></head>
<body><form id="form1" runat="server"></form></body></html>
