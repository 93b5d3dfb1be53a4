<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="ListRegisters.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Trolley.ListRegisters" %>
