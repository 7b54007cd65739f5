/*
 * A Crystal Reports cache descriptor for AnalysisSubReport: the report engine calls CreateReport
 * to build a fresh report and reads the other members to decide caching. Reports are cacheable
 * with the default timeout, do not share database logon info and use no custom cache key. All
 * setters discard their value, so these settings change only by overriding the virtual members.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace LS.ReportCenter
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedAnalysisSubReport : Component, ICachedReport
    {
        public CachedAnalysisSubReport()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
            AnalysisSubReport report = new AnalysisSubReport();
            // Copies this component's Site onto the new report before returning it.
            report.Site = base.Site;
            return report;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returning null supplies no custom cache key for the request.
            return null;
        }
    }
}
