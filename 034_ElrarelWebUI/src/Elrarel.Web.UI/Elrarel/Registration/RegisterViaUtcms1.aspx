<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="RegisterViaUtcms1.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Registration.RegisterViaUtcms1" %>
