<%@ Page %><table>
<% foreach (Project1.Models.Product p in (Array)Context.Items["products"]) { %>
<tr><td><%: p.Name %></td><td><%: p.Price %></td><td><%: p.Supplier == null ? "" : p.Supplier.Name %></td></tr>
<% } %></table>
