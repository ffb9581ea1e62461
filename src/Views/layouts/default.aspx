<%@ Page %><html><body><h1>Project1</h1>
<% Server.Execute((string)Context.Items["view"]); %>
</body></html>
