<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="TerminalVehicles.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Terminals.TerminalVehicles" %>
