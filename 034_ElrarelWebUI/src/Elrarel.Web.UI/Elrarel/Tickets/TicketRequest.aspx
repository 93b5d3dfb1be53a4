<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="TicketRequest.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Tickets.TicketRequest" %>
