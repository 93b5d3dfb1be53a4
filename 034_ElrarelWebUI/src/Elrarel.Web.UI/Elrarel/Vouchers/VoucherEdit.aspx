<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="VoucherEdit.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Vouchers.VoucherEdit" %>
