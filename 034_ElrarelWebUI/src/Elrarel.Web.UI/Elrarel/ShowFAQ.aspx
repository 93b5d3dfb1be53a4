<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="../../renravo/Elrarel.Web.UI/Elrarel/ShowFAQ.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.ShowFAQ" %>
