<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="ShowFAQ.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.ShowFAQ" %>
