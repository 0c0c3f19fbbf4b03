<%@ WebService Language="C#" Class="Platform.Proxies.WSProxy.WebServiceProxy" %>
