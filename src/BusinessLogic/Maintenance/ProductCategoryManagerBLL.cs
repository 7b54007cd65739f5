/*
 * Lets the category maintenance pages list, look up, add, rename and delete product types through
 * one table adapter. Each method passes its arguments straight to that adapter and returns the
 * adapter's table or count unchanged.
 */
using DataAccess.Maintenance;
using DataAccess.Maintenance.MaintenanceDALTableAdapters;

namespace BusinessLogic.Maintenance
{
    /// <summary>Product categories (product types).</summary>
    public partial class ProductCategoryManagerBLL
    {
        /// <summary>
        /// Each manager object builds its own adapter, and every method of that object shares it.
        /// </summary>
        private L_ProductTypeTableAdapter adapter = new L_ProductTypeTableAdapter();

        public MaintenanceDAL.L_ProductTypeDataTable GetAllProductCategory()
        {
            return adapter.GetAllProductType();
        }

        /// <summary>The selected category; none when nothing is selected.</summary>
        public MaintenanceDAL.L_ProductTypeDataTable GetProductCategoryByID(int? productTypeID)
        {
            // A null ID skips the database and returns a new, empty table, so a page with nothing
            // selected still gets a table of the right shape.
            return productTypeID == null ? new MaintenanceDAL.L_ProductTypeDataTable() : adapter.GetProductTypeByID(productTypeID.Value);
        }

        public int InsertProductCategory(string productTypeName)
        {
            return adapter.Insert(productTypeName);
        }

        /// <summary>
        /// The name comes first, then the ID of the row to change, which is the adapter's argument
        /// order.
        /// </summary>
        public int UpdateProductCategory(string productTypeName, int productTypeID)
        {
            return adapter.Update(productTypeName, productTypeID);
        }

        /// <summary>Throws while a product still uses the category.</summary>
        public int DeleteProductCategory(int productTypeID)
        {
            return adapter.Delete(productTypeID);
        }
    }
}
