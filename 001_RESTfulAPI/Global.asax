<%@ Application Language="C#" Inherits="RESTfulAPI.Global" %>
