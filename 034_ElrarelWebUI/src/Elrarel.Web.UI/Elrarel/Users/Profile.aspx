<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="../Profile.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Users.Profile" %>
