<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="SmsRecivedList.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Sms.SmsRecivedList" %>
