// Stand-in for the AjaxControlToolkit extenders the pages declare. Only the properties the markup
// sets; each extender is a plain ExtenderControl that adds no client behaviour of its own, except
// AutoCompleteExtender, which has a small one (AutoComplete.js).
using System;
using System.Collections.Generic;
using System.IO;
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

        /// <summary>
        /// Instead of a callout, the target validator shows its message beside its control.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            System.Web.UI.WebControls.BaseValidator validator = NamingContainer.FindControl(TargetControlID) as System.Web.UI.WebControls.BaseValidator;
            if (validator != null && validator.Display == System.Web.UI.WebControls.ValidatorDisplay.None)
            {
                validator.Display = System.Web.UI.WebControls.ValidatorDisplay.Dynamic;
            }
            base.OnPreRender(e);
        }
    }

    [TargetControlType(typeof(Control))]
    public class AutoCompleteExtender : StandInExtender
    {
        public string ServicePath { get; set; }
        public string ServiceMethod { get; set; }
        public int MinimumPrefixLength { get; set; } = 3;
        public int CompletionSetCount { get; set; } = 10;
        public int CompletionInterval { get; set; } = 1000;
        public bool EnableCaching { get; set; }

        /// <summary>
        /// Attaches the client behaviour to the target text box: it posts prefixText/count as JSON
        /// to ServicePath/ServiceMethod and lists the suggestions under the box.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Control target = NamingContainer.FindControl(TargetControlID);
            if (target == null)
            {
                return;
            }
            ScriptManager.RegisterClientScriptBlock(Page, typeof(AutoCompleteExtender), "AutoCompleteBehavior", Script.Value, true);
            string path = string.IsNullOrEmpty(ServicePath) ? Page.Request.Path : ResolveUrl(ServicePath);
            string start = string.Format("AutoCompleteBehavior('{0}', '{1}', '{2}', {3}, {4}, {5});",
                target.ClientID, path, ServiceMethod, CompletionSetCount, MinimumPrefixLength, CompletionInterval);
            ScriptManager.RegisterStartupScript(this, typeof(AutoCompleteExtender), ClientID, start, true);
        }

        private static readonly Lazy<string> Script = new Lazy<string>(() =>
        {
            using (Stream stream = typeof(AutoCompleteExtender).Assembly.GetManifestResourceStream("AjaxControlToolkit.AutoComplete.js"))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        });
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
