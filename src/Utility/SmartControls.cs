using System.Web.UI.WebControls;

namespace Utility
{
    /// <summary>
    /// The site's image button.
    /// </summary>
    public class SmartImageButton : ImageButton
    {
    }

    /// <summary>
    /// The site's grid.
    /// </summary>
    public class SmartGridView : GridView
    {
        private static readonly System.Reflection.FieldInfo CachedKeyProperties = typeof(GridView).GetField("cachedKeyProperties",
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        /// <summary>
        /// Mono's GridView keeps the DataKeyNames descriptors of the table it bound first, and a bind
        /// to another table in the same request fails on them: they are dropped before each row.
        /// </summary>
        protected override GridViewRow CreateRow(int rowIndex, int dataSourceIndex, DataControlRowType rowType, DataControlRowState rowState)
        {
            if (CachedKeyProperties != null)
            {
                CachedKeyProperties.SetValue(this, null);
            }
            return base.CreateRow(rowIndex, dataSourceIndex, rowType, rowState);
        }
    }

    /// <summary>
    /// The site's data source over the BusinessLogic classes.
    /// </summary>
    public class DataTableSource : ObjectDataSource
    {
    }
}
