<%@ Application Inherits="WebVALLERO.MvcApplication" Language="C#" %>
