<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="OfficeLmsManagerLicensing.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Office.OfficeLmsManagerLicensing" %>
