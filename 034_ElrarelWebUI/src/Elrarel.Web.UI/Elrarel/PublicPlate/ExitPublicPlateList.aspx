<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="ExitPublicPlateList.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.PublicPlate.ExitPublicPlateList" %>
