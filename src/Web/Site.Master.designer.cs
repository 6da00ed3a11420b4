namespace EAStyleGuide
{
  public partial class SiteMaster
  {
    protected global::System.Web.UI.HtmlControls.HtmlLink Link1;

    protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
  }
}
