<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="src/_Default.aspx.cs" Inherits="Hospital_Web._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Hospital</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <h1>Hospital</h1>
            <p>The staff list is served by <a href="HospitalService.svc">HospitalService.svc</a> (GetHospitalStaff).</p>
        </div>
    </form>
</body>
</html>
