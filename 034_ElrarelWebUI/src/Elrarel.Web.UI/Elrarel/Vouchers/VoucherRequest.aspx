<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="VoucherRequest.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Vouchers.VoucherRequest" %>
