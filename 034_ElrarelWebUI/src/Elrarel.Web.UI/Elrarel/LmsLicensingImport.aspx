<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="LmsLicensingImport.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.LmsLicensingImport" %>
