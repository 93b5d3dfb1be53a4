<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="TrafficLicenseRequest.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.TrafficLicense.TrafficLicenseRequest" %>
