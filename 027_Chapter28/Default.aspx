<%@ Page Title="Hospital" Language="C#" MasterPageFile="~/Hospital.Master" AutoEventWireup="true" CodeBehind="src/Default.aspx.cs" Inherits="Chapter_28.Default" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server" />
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            Name: <asp:TextBox ID="txtName" runat="server" />
            <asp:Button ID="btnHello" runat="server" Text="Hello" OnClick="btnHello_Click" />
            <asp:Label ID="lblResponse" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
        <ProgressTemplate>Please wait...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblTime" runat="server" />
            <asp:Timer ID="Timer1" runat="server" Interval="1000" OnTick="Timer1_Tick" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
