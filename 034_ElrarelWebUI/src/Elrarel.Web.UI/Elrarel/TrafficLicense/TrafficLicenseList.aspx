<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="TrafficLicenseList.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.TrafficLicense.TrafficLicenseList" %>
