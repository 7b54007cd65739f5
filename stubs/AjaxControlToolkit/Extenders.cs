// Stand-in for the AjaxControlToolkit extenders the pages declare. Only the properties the markup
// sets; each extender is a plain ExtenderControl that adds no client behaviour of its own.
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public abstract class StandInExtender : ExtenderControl
    {
        protected override IEnumerable<ScriptDescriptor> GetScriptDescriptors(Control targetControl)
        {
            return new ScriptDescriptor[0];
        }

        protected override IEnumerable<ScriptReference> GetScriptReferences()
        {
            return new ScriptReference[0];
        }
    }

    [TargetControlType(typeof(Control))]
    public class ValidatorCalloutExtender : StandInExtender
    {
        public string Width { get; set; }
        public string HighlightCssClass { get; set; }
    }

    [TargetControlType(typeof(Control))]
    public class AutoCompleteExtender : StandInExtender
    {
        public string ServicePath { get; set; }
        public string ServiceMethod { get; set; }
        public int MinimumPrefixLength { get; set; }
        public int CompletionSetCount { get; set; }
        public int CompletionInterval { get; set; }
        public bool EnableCaching { get; set; }
    }

    [TargetControlType(typeof(Control))]
    public class CalendarExtender : StandInExtender
    {
        public string Format { get; set; }
        public string PopupButtonID { get; set; }
    }

    [TargetControlType(typeof(Control))]
    [ParseChildren(true)]
    public class UpdatePanelAnimationExtender : StandInExtender
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public string Animations { get; set; }
    }
}
