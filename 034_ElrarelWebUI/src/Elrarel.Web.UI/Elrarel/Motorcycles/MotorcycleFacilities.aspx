<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="MotorcycleFacilities.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Motorcycles.MotorcycleFacilities" %>
