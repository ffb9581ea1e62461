<%@ Page %>Server time: <%: Context.Items["now"] %>
