<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <title>Logged out</title>
</head>
<body>
    <p>You have logged out.</p>
    <a href="Login.aspx">Log in again</a>
</body>
</html>
