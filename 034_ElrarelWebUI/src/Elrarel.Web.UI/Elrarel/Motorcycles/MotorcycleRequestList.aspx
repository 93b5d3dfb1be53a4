<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="MotorcycleRequestList.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Motorcycles.MotorcycleRequestList" %>
