<%@ Page Language="C#" %>
<%-- The page writes X-Powered-By; RemoveHeader (web.config) takes it out before the headers are sent. --%>
<% Response.AppendHeader("X-Powered-By", "ASP.NET"); Response.AppendHeader("X-Example", "Default"); %>
<!DOCTYPE html>
<html>
<head><title>lorrevia.com</title></head>
<body>
<p>lorrevia.com example site</p>
<p><a href="Example.aspx?name=Bridge">Example.aspx</a> / <a href="Example.asmx">Example.asmx</a></p>
</body>
</html>
