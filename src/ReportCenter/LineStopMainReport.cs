/*
 * Typed wrapper for the Crystal Reports file LineStopMainReport.rpt, plus a cacheable factory for
 * it. LineStopMainReport names its report through ResourceName. It exposes the sections and
 * parameter fields as properties that index straight into ReportDefinition.Sections and
 * DataDefinition.ParameterFields. CachedLineStopMainReport implements ICachedReport, so a report
 * cache can ask it whether to cache, for how long, and for fresh LineStopMainReport instances.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;


namespace LS.ReportCenter
{
	/// <summary>
	/// Summary description for LineStopMainReport.
	/// </summary>
    public class LineStopMainReport : ReportClass
	{
		public LineStopMainReport ()
		{
		}

        /// <summary>
        /// The name is fixed and the setter discards any assigned value, so the report always
        /// resolves to the same .rpt resource.
        /// </summary>
        public override string ResourceName
		{			
            get {return "LineStopMainReport.rpt"; }
            set {}
		}

		/// <summary>
		/// Each section property reads Sections by position, from index 0 for Section1 to index 7
		/// for Section5. These properties stay correct only while the .rpt keeps its eight sections
		/// in this order.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get { return this.ReportDefinition.Sections[0]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return this.ReportDefinition.Sections[1]; }
        }

		/// <summary>
		/// GroupHeaderSection1 at index 2 and GroupFooterSection1 at index 5 sit on either side of
		/// Section3 at index 3 and DetailSection2 at index 4.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get { return this.ReportDefinition.Sections[2]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return this.ReportDefinition.Sections[3]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2
        {
            get { return this.ReportDefinition.Sections[4]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get { return this.ReportDefinition.Sections[5]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return this.ReportDefinition.Sections[6]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get { return this.ReportDefinition.Sections[7]; }
        }

		/// <summary>
		/// Parameter fields are read by position from 0 to 15 in the same way. Inserting or
		/// reordering a parameter in the report shifts every later index, and these properties then
		/// return the wrong field.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_LineStopID
        {
            get { return this.DataDefinition.ParameterFields[0]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_LineName
        {
            get { return this.DataDefinition.ParameterFields[1]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_LineStartTime
        {
            get { return this.DataDefinition.ParameterFields[2]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_LineStopTime
        {
            get { return this.DataDefinition.ParameterFields[3]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ProductName
        {
            get { return this.DataDefinition.ParameterFields[4]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ProductTypeName
        {
            get { return this.DataDefinition.ParameterFields[5]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DeptName
        {
            get { return this.DataDefinition.ParameterFields[6]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RoundTime
        {
            get { return this.DataDefinition.ParameterFields[7]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_StopTime
        {
            get { return this.DataDefinition.ParameterFields[8]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RoundContent
        {
            get { return this.DataDefinition.ParameterFields[9]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RoundUser
        {
            get { return this.DataDefinition.ParameterFields[10]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Filler
        {
            get { return this.DataDefinition.ParameterFields[11]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_IsAgree
        {
            get { return this.DataDefinition.ParameterFields[12]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_FillLineStopDetailsInfoTime
        {
            get { return this.DataDefinition.ParameterFields[13]; }
        }

		/// <summary>
		/// Indexes 14 and 15 are read from the main report's ParameterFields like the others,
		/// although their names mention subreports.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_AnalysisSubReportrpt_Pm_TrackMainReportTrackID
        {
            get { return this.DataDefinition.ParameterFields[14]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PreventSubReportrpt_Pm_TrackMainReportTrackID
        {
            get { return this.DataDefinition.ParameterFields[15]; }
        }
    }

	/// <summary>
	/// Summary description for CachedLineStopMainReport.
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedLineStopMainReport : Component, ICachedReport
	{
		/// <summary>
		/// Deriving from Component gives this factory a Site, which CreateReport passes on to each
		/// report it builds.
		/// </summary>
		public CachedLineStopMainReport()
		{
		}
        
		/// <summary>
		/// Always true, and the setter ignores assignments, so caching cannot be turned off through
		/// this property.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
		{
		
            get { return true; }
		
            set { ; }
		}

		/// <summary>
		/// Always false, with assignments ignored, so cached reports are not marked to share
		/// database logon information.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
		{
		
            get { return false; }
		
            set { ; }
		}

		/// <summary>
		/// The timeout is the library's default constant, and assignments are ignored.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
		{
		
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
		
            set { ; }
		}

		/// <summary>
		/// A new report object is built on every call rather than reused.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
        
            LineStopMainReport rptH = new LineStopMainReport();
            // Copying Site lets the new report reach the same container services as this
            // component.
            rptH.Site = this.Site;
            return rptH;
		}

		/// <summary>
		/// Returns null for every request, so no request-specific cache key is supplied.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
            string key = null;		
            return key;
		}
	}
}
