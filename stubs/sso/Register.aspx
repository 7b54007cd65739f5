<%@ Page Language="C#" %>
<%-- Stand-in for the company SSO's registration page, where LS sends an SSO user it does not know: it only shows
     what LS asked for. Bindings are made by editing App_Data/users.txt. --%>
<!DOCTYPE html>
<html>
<head>
    <title>SSO registration</title>
</head>
<body>
    <h3>Register for system <span id="sn"><%= HttpUtility.HtmlEncode(Request.QueryString["sn"]) %></span></h3>
    <p>Return page: <span id="ru"><%= HttpUtility.HtmlEncode(Request.QueryString["ru"]) %></span></p>
    <p>Sync page: <span id="su"><%= HttpUtility.HtmlEncode(Request.QueryString["su"]) %></span></p>
    <p>Registration: <span id="re"><%= HttpUtility.HtmlEncode(Request.QueryString["re"]) %></span></p>
    <p>This stand-in does not register users: an administrator binds SSO user GUIDs to LS user IDs in its App_Data/users.txt.</p>
</body>
</html>
