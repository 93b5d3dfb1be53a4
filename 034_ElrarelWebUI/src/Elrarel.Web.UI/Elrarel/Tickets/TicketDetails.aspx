<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="TicketDetails.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Tickets.TicketDetails" %>
