<%@ Page Language="C#" Inherits="lorrevia.com.Site.ExamplePage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="ExampleForm" runat="server">
<p><asp:Literal ID="FootPrint" runat="server" /></p>
<p><asp:Literal ID="Message" runat="server" /></p>
<asp:Button ID="SendButton" runat="server" Text="Send" />
</form>
</body>
</html>
