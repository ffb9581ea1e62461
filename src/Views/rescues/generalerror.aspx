<%@ Page %>An error happened: <%: ((Exception)Context.Items["exception"]).Message %>
