<%@ Control Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.UserControls.uploadWizard" %>
