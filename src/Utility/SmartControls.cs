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
    }

    /// <summary>
    /// The site's data source over the BusinessLogic classes.
    /// </summary>
    public class DataTableSource : ObjectDataSource
    {
    }
}
