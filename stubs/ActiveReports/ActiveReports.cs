// Stand-in for DataDynamics ActiveReports (a report engine and renderer that can't be had here):
// the report, sections, controls, page settings, style sheet and data source that
// BaseReportDocument uses. It keeps what the code sets and renders nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace DataDynamics.ActiveReports
{
    public enum SizeModes { Clip, Stretch, Zoom }

    public abstract class ARControl
    {
        public string Name { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public object Tag { get; set; }

        public PointF Location
        {
            get => new PointF(Left, Top);
            set { Left = value.X; Top = value.Y; }
        }

        public SizeF Size
        {
            get => new SizeF(Width, Height);
            set { Width = value.Width; Height = value.Height; }
        }
    }

    /// <summary>A control with text in a font; it keeps the font it is given and renders with it.</summary>
    public abstract class TextControl : ARControl, ISupportInitialize
    {
        private Font _font = new Font("Arial", 10f);

        public string Text { get; set; }
        public string Style { get; set; }

        public Font Font
        {
            get => _font;
            set => _font = value;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class Label : TextControl
    {
        public string HyperLink { get; set; }
    }

    public class TextBox : TextControl
    {
        public bool CanGrow { get; set; }
        public string OutputFormat { get; set; }
        public string SummaryGroup { get; set; }
        public string DataField { get; set; }
    }

    public class ReportInfo : TextControl
    {
        public string FormatString { get; set; }
    }

    public class Line : ARControl
    {
        public float LineWeight { get; set; }
        public float X1 { get; set; }
        public float X2 { get; set; }
        public float Y1 { get; set; }
        public float Y2 { get; set; }
    }

    public class Picture : ARControl, ISupportInitialize
    {
        public Stream ImageData { get; set; }
        public SizeModes SizeMode { get; set; }
        public Image Image { get; set; }
        public string DataField { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ControlCollection : List<ARControl>
    {
    }

    public abstract class Section
    {
        public string Name { get; set; }
        public float Height { get; set; }
        public bool CanGrow { get; set; } = true;
        public bool Visible { get; set; } = true;
        public ControlCollection Controls { get; } = new ControlCollection();
    }

    public class Detail : Section { public float ColumnSpacing { get; set; } }
    public class PageHeader : Section { }
    public class PageFooter : Section { }
    public class ReportHeader : Section { }
    public class ReportFooter : Section { }

    public class SectionCollection : List<Section>
    {
    }

    public class Margins
    {
        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }
    }

    public class PageSettings
    {
        public float PaperHeight { get; set; }
        public float PaperWidth { get; set; }
        public Margins Margins { get; } = new Margins();
    }

    public class StyleSheet : List<DDCssLib.StyleSheetRule>
    {
    }

    public class ActiveReport : Component, ISupportInitialize
    {
        public bool MasterReport { get; set; }
        public PageSettings PageSettings { get; } = new PageSettings();
        public SectionCollection Sections { get; } = new SectionCollection();
        public StyleSheet StyleSheet { get; } = new StyleSheet();
        public float PrintWidth { get; set; }
        public object DataSource { get; set; }
        public Document.Document Document { get; } = new Document.Document();

        /// <summary>
        /// Nothing in this stub raises ReportStart, because it never runs the report; in
        /// ActiveReports the event fires when the report starts running.
        /// </summary>
        public event EventHandler ReportStart;

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DataDynamics.ActiveReports.Document
{
    public class Printer
    {
        public bool Landscape { get; set; }
    }

    public class Document
    {
        public Printer Printer { get; } = new Printer();
    }
}

namespace DDCssLib
{
    public class StyleSheetRule
    {
        public StyleSheetRule(string style, string name) : this(style, name, null) { }

        public StyleSheetRule(string style, string name, string baseName)
        {
            Style = style;
            Name = name;
            BaseName = baseName;
        }

        public string Style { get; }
        public string Name { get; }
        public string BaseName { get; }
    }
}
