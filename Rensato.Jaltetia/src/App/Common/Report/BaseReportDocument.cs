/*
 * Provides a base ActiveReports document with a title, a date stamp, a logo, two header rules and
 * a page-number footer, which derived reports fill with their own controls. Callers set the data
 * table through GetDataSource and then pass arrays of labels, text boxes and pictures through the
 * collection properties. The setters of those properties localize or bind the controls
 * immediately, so the data source must be set before the text box and picture arrays. At
 * ReportStart the date box is stamped and the title, date and collection controls get the
 * configured report font family.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using Rensato.Jaltetia.Common.Util.Localization;
using Rensato.Jaltetia.Common;

namespace Rensato.Jaltetia.App.Common.Report
{
    public partial class BaseReportDocument : DataDynamics.ActiveReports.ActiveReport, ILocalizable
    {
        #region * Field

        private Label[] _lblCollection;
        private TextBox[] _tbxHeaderCollection;
        private TextBox[] _tbxCollection;
        private Picture[] _pictureCollection;
        private bool _landScape;
        public int _pageCount = 0;
        #endregion

        #region public Label[] CopyLabelCollection;
        public Label[] newLabel;
        #endregion

        #region public TextBox[] CopyTextBoxCollection;
        public TextBox[] newTextBox;
        #endregion

        #region * Constructor
        public BaseReportDocument()
        {
            InitializeComponent();
            // These are the default margins for every instance: left 0.6 and top 0.5.
            PageSetting(0.6f, 0.5f);
        }
        #endregion

        #region * CompanyLogo
        private void CompanyLogo()
        {

        }
        #endregion

        #region * PrintNewWidth

        /// <summary>
        /// PrintNewWidth
        /// </summary>
        /// <param name="width"></param>
        protected void PrintNewWidth(float width)
        {
            //title
            lblTitle.Location = new PointF(width / 2f - lblTitle.Size.Width / 2f, lblTitle.Location.Y);

            //reportinfo
            reportInfo1.Location = new PointF(width / 2f - reportInfo1.Size.Width / 2f, reportInfo1.Location.Y);

            //logo
            pbxLogo.Location = new PointF(width - 1.05f, pbxLogo.Location.Y);

            //line1
            line1.Size = new SizeF(width - 0.1f, line1.Size.Height);

            //line2
            line2.Size = new SizeF(width - 0.1f, line2.Size.Height);

            //PrintWidth
            PrintWidth = width;
        }
        #endregion

        #region * PageSetting

        /// <summary>
        /// PageSetting
        /// </summary>
        public void PageSetting(float fLeft, float fTop)
        {
            // Only left and top come from the caller. The right margin is always set to 0 and the
            // bottom margin to 0.3.
            PageSettings.Margins.Left = fLeft;
            PageSettings.Margins.Right = 0f;
            PageSettings.Margins.Top = fTop;
            PageSettings.Margins.Bottom = 0.3f;
        }
        #endregion

        #region * InitDataProperity

        /// <summary>
        /// InitDataProperity
        /// </summary>
        private void InitDataProperity(DataTable dtDataControls)
        {

            // Text box i is bound to column i of the data table by position, so the array must be
            // in column order and no longer than the column count. With no data source, each box
            // is only cleared.
            for (int i = 0; i < _tbxCollection.Length; i++)
            {
                _tbxCollection[i].Text = string.Empty;
                if (DataSource != null) _tbxCollection[i].DataField = (DataSource as DataTable).Columns[i].ColumnName; 
            }
        }
        #endregion

        #region BaseReportDocument_ReportStart event
        /// <summary>
        /// BaseReportDocument_ReportStart event
        /// </summary>
        private void BaseReportDocument_ReportStart(object sender, EventArgs e)
        {
            // The date stamp and font changes are made when the report starts rather than at
            // construction, so collections assigned after construction also get the report font.
            InItFirst();
            SetFont();
        }
        #endregion

        #region * InitPicProperity

        /// <summary>
        /// InitPicProperity
        /// </summary>
        private void InitPicProperity(DataTable dtDataControls)
        {
            // _count holds the index just past the last bound column, so each picture takes the
            // next byte[] column in order. For example, with two pictures and byte[] columns at 2
            // and 5, picture 0 binds column 2 and picture 1 binds column 5. A picture with no
            // byte[] column left keeps its previous DataField but has its image cleared, and with
            // no DataTable the inner loop never runs.
            int _count = 0;

            for (int i = 0; i < _pictureCollection.Length; i++)
            {
                _pictureCollection[i].Image = null;

                for (int j = _count; j < ((DataSource as DataTable)?.Columns.Count ?? 0); j++)
                {
                    if ((DataSource as DataTable).Columns[j].DataType.FullName == "System.Byte[]")
                    {

                        if (DataSource != null)
                        {
                            _pictureCollection[i].DataField = (DataSource as DataTable).Columns[j].ColumnName;
                            _count = j + 1;
                            break;
                        }

                    }
                }
            }
        }
        #endregion

        #region * InItFirst
        private void InItFirst()
        {
            // Uses the current culture's short date pattern plus 24-hour time. For example, the
            // pattern "M/d/yyyy" produces the format "M/d/yyyy HH:mm:ss".
            tbxDate.Text = DateTime.Now.ToString(
                string.Format("{0} HH:mm:ss", System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern));
        }
        #endregion

        #region * GetDataSource

        //값을 출력하기 위한 함수.

        public void GetDataSource(DataTable getDataTable)
        {
            // Must be called before TextBoxCollection and PictureCollection are assigned, because
            // their setters read DataSource to bind fields at that moment.
            DataSource = getDataTable;
        }

        #endregion GetDataSource

        #region * MoveLabelCollections

        public void MoveLabelCollections(Detail detail)
        {
            // Both loops skip index 0. newLabel holds the same Label objects as _lblCollection, so
            // the labels removed from the detail section are the ones re-added to the page header
            // at top 0.12. LabelCollection must already be set to a non-empty array.
            for (int i = 1; i < _lblCollection.Length; i++)
            {
                detail.Controls.Remove(_lblCollection[i]);
            }

            for (int i = 1; i < newLabel.Length; i++)
            {
                newLabel[i].Location = new PointF(newLabel[i].Location.X, 0.12f);
                pageHeader.Controls.Add(newLabel[i]);
            }
        }
        #endregion MoveLabelCollections

        #region * Localize

        /// <summary>
        /// Localize method
        /// </summary>
        /// <param name="localizer">localizer</param>
        public virtual void Localize(ILocalizer localizer) 
        {
            // Each label's Tag is the localization key for its text. lblDate is set inside the
            // loop, so it keeps its designer text "Date :" when the collection is empty.
            foreach (Label lbl in LabelCollection)
            {
                lblDate.Text = localizer.GetLocalizedForm("Cmn_ReportDate");
                lbl.Text = localizer.GetLocalizedForm(Convert.ToString(lbl.Tag));
            }
        }
        #endregion Localize

        #region * LocalizeHeader

        /// <summary>
        /// LocalizeHeader
        /// </summary>
        /// <param name="localizer"></param>
        public virtual void LocalizeHeader(ILocalizer localizer) 
        {
            foreach (TextBox tbx in TextBoxHeaderCollection)
            {
                // Header text boxes also use their Tag as the localization key, and their existing
                // text is replaced.
                tbx.Text = localizer.GetLocalizedForm(Convert.ToString(tbx.Tag));
            }
        }
        #endregion

        #region properity
        public Label[] LabelCollection
        {
            get { return _lblCollection; }
            set
            {
                // A non-empty array is localized at once with the global localizer through the
                // virtual Localize, so overrides apply. Its references are then copied into
                // newLabel for MoveLabelCollections. A null or empty array is stored without
                // either step, and newLabel stays as it was.
                _lblCollection = value;
                if (_lblCollection != null && _lblCollection.Length != 0)
                {
                    Localize(SysVariable.Localizer);
                    newLabel = new Label[_lblCollection.Length];
                    _lblCollection.CopyTo(newLabel, 0);
                }
            }
        }

        public TextBox[] TextBoxHeaderCollection
        {
            get
            {
                return _tbxHeaderCollection;
            }
            set
            {
                // Follows the same pattern as LabelCollection: a non-empty array is localized
                // through LocalizeHeader and its references are copied into newTextBox.
                _tbxHeaderCollection = value;
                if (_tbxHeaderCollection != null && _tbxHeaderCollection.Length != 0)
                {
                    LocalizeHeader(SysVariable.Localizer);
                    newTextBox = new TextBox[_tbxHeaderCollection.Length];
                    _tbxHeaderCollection.CopyTo(newTextBox, 0);
                }
            }
        }

        protected TextBox[] TextBoxCollection
        {
            get { return _tbxCollection; }
            set
            {
                // Binding happens only when the array is assigned, against the current DataSource.
                // A later GetDataSource call does not rebind these boxes.
                _tbxCollection = value;
                if ( _tbxCollection != null && _tbxCollection.Length != 0 )
                {
                    InitDataProperity(DataSource as DataTable);
                }
            }
        }

        protected Picture[] PictureCollection
        {
            get { return _pictureCollection; }
            set
            {
                // Pictures are bound to byte[] columns as soon as the array is set, using the
                // current DataSource.
                _pictureCollection = value;
                if (_pictureCollection != null && _pictureCollection.Length != 0)
                {
                    InitPicProperity(DataSource as DataTable);
                }
            }
        }

        public bool HeaderVisible
        {
            set { reportHeader1.Visible = value; }
        }

        public bool PageHeaderVisible
        {
            set { pageHeader.Visible = value; }
        }

        public bool LandScape
        {
            get { return _landScape; }
            set
            {
                _landScape = value;
                // The orientation is passed to the document's printer at once; the stored flag
                // only feeds the getter.
                Document.Printer.Landscape = _landScape;
            }
        }
        #endregion

        public void SetFont()
        {
            // Only the font family is replaced; each control keeps its designed size and style, and
            // the font it is given, which it still uses to render.
            lblTitle.Font = new Font(SysEnv.Application.ReportFont.Name, lblTitle.Font.Size, lblTitle.Font.Style);
            tbxDate.Font = new Font(SysEnv.Application.ReportFont.Name, tbxDate.Font.Size, tbxDate.Font.Style);
            lblDate.Font = new Font(SysEnv.Application.ReportFont.Name, lblDate.Font.Size, lblDate.Font.Style);
            // Collections that have not been assigned yet are skipped, and pictures are left
            // untouched.
            if (_lblCollection != null)
            {
                foreach (Label t in _lblCollection)
                {
                    t.Font = new Font(SysEnv.Application.ReportFont.Name, t.Font.Size, t.Font.Style);
                }
            }
            if (_tbxCollection != null)
            {
                foreach (TextBox t in _tbxCollection)
                {
                    t.Font = new Font(SysEnv.Application.ReportFont.Name, t.Font.Size, t.Font.Style);
                }
            }
            if (_tbxHeaderCollection != null)
            {
                foreach (TextBox t in _tbxHeaderCollection)
                {
                    t.Font = new Font(SysEnv.Application.ReportFont.Name, t.Font.Size, t.Font.Style);
                }
            }

           
        }
        #region * Dispose

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
