<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="VoucherList.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Vouchers.VoucherList" %>
