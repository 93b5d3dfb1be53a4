<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="400.aspx.cs" Inherits="Elrarel.Web.UI.ErrorPages._400" %>
