<%@ WebService Language="C#" Class="WebServiceWelranixPcPos.PosCommander" %>
