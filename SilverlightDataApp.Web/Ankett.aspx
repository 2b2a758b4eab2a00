<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Ankett.aspx.cs" Inherits="SilverlightDataApp.Web._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Ankett</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
