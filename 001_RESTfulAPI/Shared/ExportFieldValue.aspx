<%@ Page Language="C#" Inherits="RESTfulAPI.UI.ExportFieldValue" AutoEventWireup="true" EnableViewState="false" %>
