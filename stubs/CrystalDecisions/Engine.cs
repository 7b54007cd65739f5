// Stand-in for the Crystal Reports engine (CrystalDecisions.CrystalReports.Engine, .Shared, .ReportSource):
// only the types and members LS uses. A report document keeps the file it loaded, its data source and
// its parameter values; it lays nothing out (the viewer in Web.cs shows them as a plain table).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace CrystalDecisions.Shared
{
    public interface IParameterField
    {
        string Name { get; }
        ParameterValues CurrentValues { get; }
    }

    public class ParameterField : IParameterField
    {
        private readonly ParameterValues currentValues = new ParameterValues();

        public ParameterField(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public ParameterValues CurrentValues
        {
            get { return currentValues; }
        }
    }

    public class ParameterValues : List<object>
    {
        public void AddValue(object value)
        {
            Add(value);
        }
    }

    /// <summary>The report's parameters; a blank report defines each one the code names.</summary>
    public class ParameterFields : List<ParameterField>
    {
        public ParameterField this[string name]
        {
            get
            {
                ParameterField field = Find(f => f.Name == name);
                if (field == null)
                {
                    field = new ParameterField(name);
                    Add(field);
                }
                return field;
            }
        }
    }

    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(48);
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    using CrystalDecisions.Shared;

    public class ReportDocument : Component
    {
        private readonly ParameterFields parameterFields = new ParameterFields();

        public string FileName { get; private set; }

        public object DataSource { get; private set; }

        public ParameterFields ParameterFields
        {
            get { return parameterFields; }
        }

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();

        public DataDefinition DataDefinition
        {
            get { return new DataDefinition(parameterFields); }
        }

        /// <summary>Opens a report file; a file that is not there fails as it would in the engine.</summary>
        public void Load(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException("Load report failed.", filename);
            }
            FileName = filename;
            parameterFields.Clear();
            DataSource = null;
        }

        public void SetDataSource(object dataSource)
        {
            DataSource = dataSource;
        }
    }

    /// <summary>Base of the typed report classes built into the application.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
    }

    public class ReportDefinition
    {
        public List<Section> Sections { get; } = new List<Section>();
    }

    public class Section
    {
    }

    public class DataDefinition
    {
        private readonly ParameterFields parameterFields;

        internal DataDefinition(ParameterFields parameterFields)
        {
            this.parameterFields = parameterFields;
        }

        public ParameterFieldDefinitions ParameterFields
        {
            get { return new ParameterFieldDefinitions(parameterFields); }
        }
    }

    public class ParameterFieldDefinitions
    {
        private readonly ParameterFields parameterFields;

        internal ParameterFieldDefinitions(ParameterFields parameterFields)
        {
            this.parameterFields = parameterFields;
        }

        public IParameterField this[int index]
        {
            get { return parameterFields[index]; }
        }
    }
}
