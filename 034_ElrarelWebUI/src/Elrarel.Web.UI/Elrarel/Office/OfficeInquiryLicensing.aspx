<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="OfficeInquiryLicensing.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Office.OfficeInquiryLicensing" %>
