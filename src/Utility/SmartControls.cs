using System;
using System.Collections;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Utility
{
    /// <summary>
    /// The site's image button. Under Mono, an image button posts back twice (its script postback,
    /// then the form's own submit, which aborts the first) and posts even when client validation
    /// failed: unless it posts to another page, the click validates and then lets the form submit.
    /// </summary>
    public class SmartImageButton : ImageButton
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (string.IsNullOrEmpty(PostBackUrl))
            {
                string validate = CausesValidation ? "if (typeof(Page_ClientValidate) == 'function' && !Page_ClientValidate('" + ValidationGroup + "')) return false;" : "";
                OnClientClick = validate + OnClientClick + ";return true;";
            }
            base.AddAttributesToRender(writer);
        }
    }

    /// <summary>
    /// The site's text box (web.config maps every asp:TextBox to it). Mono writes a multi-line box's
    /// text after a line break and the writer's indentation; the browser drops only the line break,
    /// so the tabs would become part of the value. It renders with the indentation at 0.
    /// </summary>
    public class SmartTextBox : TextBox
    {
        protected override void Render(HtmlTextWriter writer)
        {
            int indent = writer.Indent;
            writer.Indent = 0;
            base.Render(writer);
            writer.Indent = indent;
        }
    }

    /// <summary>
    /// The site's grid. It gives the page's script a global object named after its ID whose
    /// SelectedValue is the selected row's key, or null (used by View_Attachment()).
    /// </summary>
    public class SmartGridView : GridView
    {
        private static readonly FieldInfo KeyPropertyCache = typeof(GridView).GetField("cachedKeyProperties", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Mono's GridView keeps the data-key property descriptors of the first table it bound: they
        /// are cleared here so that each binding reads the keys of its own rows.
        /// </summary>
        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            if (KeyPropertyCache != null)
            {
                KeyPropertyCache.SetValue(this, null);
            }
            return base.CreateChildControls(dataSource, dataBinding);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            object value = SelectedIndex < 0 ? null : SelectedValue;
            string script = "var " + ID + " = { SelectedValue: " + (value == null ? "null" : "'" + HttpUtility.JavaScriptStringEncode(value.ToString()) + "'") + " };";
            ScriptManager.RegisterStartupScript(this, typeof(SmartGridView), ClientID, script, true);
        }
    }

    /// <summary>
    /// The site's data source over the BusinessLogic classes.
    /// </summary>
    public class DataTableSource : ObjectDataSource
    {
        public DataTableSource()
        {
            Inserting += (sender, e) => EmptyToNull(InsertParameters, e.InputParameters);
            Updating += (sender, e) => EmptyToNull(UpdateParameters, e.InputParameters);
        }

        /// <summary>
        /// Mono passes a form's empty value on as "" even where the parameter converts empty strings
        /// to null; for a typed (not string) parameter the method then cannot be called.
        /// </summary>
        private static void EmptyToNull(ParameterCollection parameters, IDictionary values)
        {
            foreach (Parameter parameter in parameters)
            {
                if (parameter.ConvertEmptyStringToNull && parameter.Type != TypeCode.String && parameter.Type != TypeCode.Empty && "".Equals(values[parameter.Name]))
                {
                    values[parameter.Name] = null;
                }
            }
        }
    }
}
