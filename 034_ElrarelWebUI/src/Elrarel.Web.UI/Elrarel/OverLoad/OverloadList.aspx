<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="OverloadList.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.OverLoad.OverloadList" %>
