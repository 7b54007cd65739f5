using DataAccess.Maintenance;
using DataAccess.Maintenance.MaintenanceDALTableAdapters;

namespace BusinessLogic.Maintenance
{
    public partial class ProductInfoManagerBLL
    {
        private L_ProductInfoTableAdapter adapter = new L_ProductInfoTableAdapter();

        /// <summary>Products whose name contains the pattern ('%' as wildcard).</summary>
        public MaintenanceDAL.L_ProductInfoDataTable GetAllProductNameBy(string namePattern)
        {
            return adapter.GetProductInfoByName(namePattern ?? "");
        }

        /// <summary>The product list: products whose name contains productName, all for null.</summary>
        public MaintenanceDAL.L_ProductInfoDataTable GetProductInfoByProductName(string productName)
        {
            return adapter.GetProductInfoByName(productName);
        }

        /// <summary>The selected product with its category; none when nothing is selected.</summary>
        public MaintenanceDAL.L_ProductInfoDataTable GetProductInfoByID(int? productID)
        {
            return productID == null ? new MaintenanceDAL.L_ProductInfoDataTable() : adapter.GetProductInfoByID(productID.Value);
        }

        public int InsertProductInfo(string productName, int productTypeID)
        {
            return adapter.Insert(productName, productTypeID);
        }

        public int UpdateProductInfo(string productName, int productTypeID, int productID)
        {
            return adapter.Update(productName, productTypeID, productID);
        }

        public int DeleteProductInfo(int productID)
        {
            return adapter.Delete(productID);
        }
    }
}
