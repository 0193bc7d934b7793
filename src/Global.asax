<%@ Application Inherits="LANVOVEX.Global" Language="C#" %>
