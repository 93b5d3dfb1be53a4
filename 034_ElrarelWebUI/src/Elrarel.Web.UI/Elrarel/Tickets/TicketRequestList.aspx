<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="TicketRequestList.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Tickets.TicketRequestList" %>
