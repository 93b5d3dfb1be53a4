<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
</head>
<body>
    <form method="post" action="/CoreServices/API/Login/OwinLogin">
        <input type="text" name="UserName" />
        <input type="password" name="Password" />
        <button type="submit">ورود</button>
    </form>
</body>
</html>
