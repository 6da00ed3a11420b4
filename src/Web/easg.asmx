<%@ WebService Class="EAStyleGuide.easg" CodeBehind="Default.aspx.cs" %>
