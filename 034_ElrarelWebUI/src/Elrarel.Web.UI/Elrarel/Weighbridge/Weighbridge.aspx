<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="Weighbridge.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Weighbridge.Weighbridge" %>
