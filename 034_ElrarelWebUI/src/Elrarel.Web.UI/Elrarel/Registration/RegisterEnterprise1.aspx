<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="RegisterEnterprise1.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Registration.RegisterEnterprise1" %>
