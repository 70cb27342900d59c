#pragma warning disable 1591

namespace Rensato.Jaltetia.App.Common.Report
{
    /// <summary>
    /// Summary description for BaseReportDocument.
    /// </summary>
    partial class BaseReportDocument
    {
        private DataDynamics.ActiveReports.Detail detail;
        public DataDynamics.ActiveReports.PageHeader pageHeader;
        protected DataDynamics.ActiveReports.PageFooter pageFooter;
        private DataDynamics.ActiveReports.ReportHeader reportHeader1;
        private DataDynamics.ActiveReports.ReportFooter reportFooter1;
        #region ActiveReport Designer generated fields
        private DataDynamics.ActiveReports.Line line1;
        private DataDynamics.ActiveReports.Picture pbxLogo;
        private DataDynamics.ActiveReports.Line line2;
        private DataDynamics.ActiveReports.ReportInfo reportInfo1;
        protected DataDynamics.ActiveReports.Label lblTitle;
        private DataDynamics.ActiveReports.Label lblDate;
        private DataDynamics.ActiveReports.TextBox tbxDate;
        #endregion

        #region ActiveReport Designer generated code
        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseReportDocument));
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.line1 = new DataDynamics.ActiveReports.Line();
            this.pageFooter = new DataDynamics.ActiveReports.PageFooter();
            this.reportInfo1 = new DataDynamics.ActiveReports.ReportInfo();
            this.pbxLogo = new DataDynamics.ActiveReports.Picture();
            this.line2 = new DataDynamics.ActiveReports.Line();
            this.pageHeader = new DataDynamics.ActiveReports.PageHeader();
            this.reportHeader1 = new DataDynamics.ActiveReports.ReportHeader();
            this.lblTitle = new DataDynamics.ActiveReports.Label();
            this.lblDate = new DataDynamics.ActiveReports.Label();
            this.tbxDate = new DataDynamics.ActiveReports.TextBox();
            this.reportFooter1 = new DataDynamics.ActiveReports.ReportFooter();
            ((System.ComponentModel.ISupportInitialize)(this.reportInfo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // line1
            // 
            this.line1.Height = 0F;
            this.line1.Left = 0F;
            this.line1.LineWeight = 3F;
            this.line1.Name = "line1";
            this.line1.Top = 0.0625F;
            this.line1.Width = 8.625F;
            this.line1.X1 = 0F;
            this.line1.X2 = 8.625F;
            this.line1.Y1 = 0.0625F;
            this.line1.Y2 = 0.0625F;
            // 
            // pageFooter
            // 
            this.pageFooter.CanGrow = false;
            this.pageFooter.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.reportInfo1});
            this.pageFooter.Height = 0.34375F;
            this.pageFooter.Name = "pageFooter";
            // 
            // reportInfo1
            // 
            this.reportInfo1.FormatString = "{PageNumber} / {PageCount}";
            this.reportInfo1.Height = 0.1979167F;
            this.reportInfo1.Left = 3.083F;
            this.reportInfo1.Name = "reportInfo1";
            this.reportInfo1.Style = "text-align: center";
            this.reportInfo1.Top = 0.063F;
            this.reportInfo1.Width = 1F;
            // 
            // pbxLogo
            // 
            this.pbxLogo.Height = 0.25F;
            this.pbxLogo.ImageData = null;
            this.pbxLogo.Left = 7.5F;
            this.pbxLogo.Name = "pbxLogo";
            this.pbxLogo.SizeMode = DataDynamics.ActiveReports.SizeModes.Stretch;
            this.pbxLogo.Top = 0.5625F;
            this.pbxLogo.Width = 1F;
            // 
            // line2
            // 
            this.line2.Height = 0F;
            this.line2.Left = 0F;
            this.line2.LineWeight = 1F;
            this.line2.Name = "line2";
            this.line2.Top = 0.375F;
            this.line2.Width = 8.625F;
            this.line2.X1 = 0F;
            this.line2.X2 = 8.625F;
            this.line2.Y1 = 0.375F;
            this.line2.Y2 = 0.375F;
            // 
            // pageHeader
            // 
            this.pageHeader.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.line1,
            this.line2});
            this.pageHeader.Height = 0.46875F;
            this.pageHeader.Name = "pageHeader";
            // 
            // reportHeader1
            // 
            this.reportHeader1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.lblTitle,
            this.lblDate,
            this.tbxDate,
            this.pbxLogo});
            this.reportHeader1.Height = 0.9375F;
            this.reportHeader1.Name = "reportHeader1";
            // 
            // lblTitle
            // 
            this.lblTitle.Height = 0.75F;
            this.lblTitle.HyperLink = null;
            this.lblTitle.Left = 0F;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Style = "font-size: 20.25pt; font-weight: bold; text-align: center; text-decoration: none; vertical-align: top; ddo-char-set: 0";
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.Top = 0.0625F;
            this.lblTitle.Width = 7.25F;
            // 
            // lblDate
            // 
            this.lblDate.Height = 0.1875F;
            this.lblDate.HyperLink = null;
            this.lblDate.Left = 0.0625F;
            this.lblDate.Name = "lblDate";
            this.lblDate.Style = "font-family: Tahoma; font-size: 9.75pt; font-weight: bold; text-align: right; ddo-char-set: 0";
            this.lblDate.Text = "Date :";
            this.lblDate.Top = 0.625F;
            this.lblDate.Width = 0.625F;
            // 
            // tbxDate
            // 
            this.tbxDate.CanGrow = false;
            this.tbxDate.Height = 0.1875F;
            this.tbxDate.Left = 0.6875F;
            this.tbxDate.Name = "tbxDate";
            this.tbxDate.OutputFormat = resources.GetString("tbxDate.OutputFormat");
            this.tbxDate.SummaryGroup = "groupHeader1";
            this.tbxDate.Text = null;
            this.tbxDate.Top = 0.625F;
            this.tbxDate.Width = 1.6875F;
            // 
            // reportFooter1
            // 
            this.reportFooter1.Height = 0F;
            this.reportFooter1.Name = "reportFooter1";
            // 
            // detail
            // 
            this.detail.CanGrow = false;
            this.detail.ColumnSpacing = 0F;
            this.detail.Height = 0.2F;
            this.detail.Name = "detail";
            // 
            // BaseReportDocument
            // 
            this.MasterReport = true;
            this.PageSettings.PaperHeight = 11.69F;
            this.PageSettings.PaperWidth = 8.27F;
            this.Sections.Add(this.reportHeader1);
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.pageFooter);
            this.Sections.Add(this.reportFooter1);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.ReportStart += new System.EventHandler(this.BaseReportDocument_ReportStart);
            ((System.ComponentModel.ISupportInitialize)(this.reportInfo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    } 
}
