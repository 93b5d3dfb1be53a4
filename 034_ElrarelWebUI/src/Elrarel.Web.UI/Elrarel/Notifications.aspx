<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="Notifications.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Notifications" %>
