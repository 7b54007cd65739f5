/*
 * A strongly typed Crystal Reports document for the analysis subreport, bound to the embedded
 * AnalysisSubReport.rpt. ResourceName tells the ReportClass base which report resource to load.
 * Section1 to Section5 expose the report definition's sections by position.
 * CachedAnalysisSubReport creates instances of this class for report caching.
 */
namespace LS.ReportCenter
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using System.ComponentModel;

    public class AnalysisSubReport : ReportClass
    {
        public AnalysisSubReport()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "AnalysisSubReport.rpt";
            }
            // Assignments are ignored, so the resource name cannot be changed.
            set
            {
            }
        }

        /// <summary>
        /// Section1 to Section5 map to Sections[0] to Sections[4], so a report definition with
        /// fewer sections fails when a missing one is read.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }
    }
}
