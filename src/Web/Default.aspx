<%@ Page MasterPageFile="~/Site.Master" %>
<asp:Content runat="server" ContentPlaceHolderID="MainContent">
  <h1>EA Style Guide</h1>
</asp:Content>
