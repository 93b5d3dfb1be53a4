<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="Overload.aspx.cs" Inherits="Elrarel.Web.UI.Elrarelh.Customize.Ralmera.Overload" %>
