<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="DriverLicenseList.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Drivers.DriverLicenseList" %>
