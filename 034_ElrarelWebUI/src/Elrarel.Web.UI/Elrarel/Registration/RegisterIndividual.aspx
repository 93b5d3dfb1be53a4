<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="RegisterIndividual.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Registration.RegisterIndividual" %>
