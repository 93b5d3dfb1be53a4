<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="TerminalStoreRooms.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Terminals.TerminalStoreRooms" %>
