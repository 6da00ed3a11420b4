<%@ Application Inherits="EAStyleGuide.Global" %>
