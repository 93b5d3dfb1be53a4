<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="TerminalsManager.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Terminals.TerminalsManager" %>
