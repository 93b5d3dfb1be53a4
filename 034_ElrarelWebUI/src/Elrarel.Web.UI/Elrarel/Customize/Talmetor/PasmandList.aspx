<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="PasmandList.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Customize.Talmetor.PasmandList" %>
