/*
 * Lists, adds, renames and deletes master data: lines, product types, products, stop reasons and
 * the two kinds of categories. Each adapter fills its typed table from a SELECT whose column names
 * match the table's specs, and writes with one DBHelper statement that returns the affected row
 * count. L_CategoryTableAdapter serves both category tables by building its table and column names
 * from a kind string. It aliases them to TypeID and TypeName so that both kinds fill the one
 * L_CategoryDataTable.
 */
using System.Data;

namespace DataAccess.Maintenance
{
    /// <summary>
    /// Master data: lines, product types, products, stop reasons, analysis and prevention categories.
    /// </summary>
    public partial class MaintenanceDAL : DataSet
    {
        public class L_LineInfoDataTable : TypedTable<L_LineInfoRow>
        {
            public L_LineInfoDataTable()
                : base("L_LineInfo", "LineID:System.Int32", "LineName")
            {
            }
        }

        /// <summary>
        /// Only LineName has a typed reader; the ID is reached through the row's indexer.
        /// </summary>
        public class L_LineInfoRow : TypedRow
        {
            internal L_LineInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string LineName
            {
                get { return Get<string>("LineName"); }
            }
        }

        public class L_ProductTypeDataTable : TypedTable<L_ProductTypeRow>
        {
            public L_ProductTypeDataTable()
                : base("L_ProductType", "ProductTypeID:System.Int32", "ProductTypeName")
            {
            }
        }

        public class L_ProductTypeRow : TypedRow
        {
            internal L_ProductTypeRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class L_ProductInfoDataTable : TypedTable<L_ProductInfoRow>
        {
            /// <summary>
            /// ProductTypeName is filled from the join in L_ProductInfoTableAdapter's Select.
            /// </summary>
            public L_ProductInfoDataTable()
                : base("L_ProductInfo", "ProductID:System.Int32", "ProductName", "ProductTypeID:System.Int32", "ProductTypeName")
            {
            }
        }

        public class L_ProductInfoRow : TypedRow
        {
            internal L_ProductInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ProductName
            {
                get { return Get<string>("ProductName"); }
            }
        }

        public class L_StopReasonDataTable : TypedTable<L_StopReasonRow>
        {
            public L_StopReasonDataTable()
                : base("L_StopReason", "StopReasonID:System.Int32", "StopReasonName", "StopReasonTypeID:System.Int32")
            {
            }
        }

        public class L_StopReasonRow : TypedRow
        {
            internal L_StopReasonRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        /// <summary>
        /// Analysis or prevention categories (one shape for both): StopReasonID and StopReasonName are
        /// null for a general category.
        /// </summary>
        public class L_CategoryDataTable : TypedTable<L_CategoryRow>
        {
            /// <summary>
            /// TypeID and TypeName are the aliases that the category adapter gives its key and name
            /// columns; Hit is typed Int32.
            /// </summary>
            public L_CategoryDataTable()
                : base("L_Category", "TypeID:System.Int32", "TypeName", "StopReasonID:System.Int32", "StopReasonName", "Hit:System.Int32")
            {
            }
        }

        public class L_CategoryRow : TypedRow
        {
            internal L_CategoryRow(DataRowBuilder builder) : base(builder)
            {
            }
        }
    }
}

namespace DataAccess.Maintenance.MaintenanceDALTableAdapters
{
    public class L_LineInfoTableAdapter
    {
        /// <summary>
        /// The trailing space lets callers append WHERE or ORDER BY directly.
        /// </summary>
        private const string Select = "SELECT LineID, LineName FROM L_LineInfo ";

        /// <summary>Lines whose name contains the text (LIKE wildcards allowed); all lines for null.</summary>
        public MaintenanceDAL.L_LineInfoDataTable GetLineInfoByName(string lineName)
        {
            // null takes the unfiltered query, because in PostgreSQL '%' || NULL || '%' is NULL
            // and ILIKE NULL matches no row.
            if (lineName == null)
            {
                return DBHelper.Fill(new MaintenanceDAL.L_LineInfoDataTable(), Select + "ORDER BY LineName");
            }
            // The text is placed between % signs in SQL, so % and _ in it act as wildcards.
            // Example: "L_1" also matches "LA1", and an empty string matches every line.
            return DBHelper.Fill(new MaintenanceDAL.L_LineInfoDataTable(), Select + "WHERE LineName ILIKE '%' || @p0 || '%' ORDER BY LineName", lineName);
        }

        public MaintenanceDAL.L_LineInfoDataTable GetLineInfoByID(int lineID)
        {
            return DBHelper.Fill(new MaintenanceDAL.L_LineInfoDataTable(), Select + "WHERE LineID = @p0", lineID);
        }

        public int Insert(string lineName)
        {
            return DBHelper.Execute("INSERT INTO L_LineInfo (LineName) VALUES (@p0)", lineName);
        }

        public int Update(string lineName, int lineID)
        {
            return DBHelper.Execute("UPDATE L_LineInfo SET LineName = @p0 WHERE LineID = @p1", lineName, lineID);
        }

        public int Delete(int lineID)
        {
            return DBHelper.Execute("DELETE FROM L_LineInfo WHERE LineID = @p0", lineID);
        }
    }

    public class L_ProductTypeTableAdapter
    {
        private const string Select = "SELECT ProductTypeID, ProductTypeName FROM L_ProductType ";

        public MaintenanceDAL.L_ProductTypeDataTable GetAllProductType()
        {
            return DBHelper.Fill(new MaintenanceDAL.L_ProductTypeDataTable(), Select + "ORDER BY ProductTypeName");
        }

        public MaintenanceDAL.L_ProductTypeDataTable GetProductTypeByID(int productTypeID)
        {
            return DBHelper.Fill(new MaintenanceDAL.L_ProductTypeDataTable(), Select + "WHERE ProductTypeID = @p0", productTypeID);
        }

        public int Insert(string productTypeName)
        {
            return DBHelper.Execute("INSERT INTO L_ProductType (ProductTypeName) VALUES (@p0)", productTypeName);
        }

        public int Update(string productTypeName, int productTypeID)
        {
            return DBHelper.Execute("UPDATE L_ProductType SET ProductTypeName = @p0 WHERE ProductTypeID = @p1", productTypeName, productTypeID);
        }

        /// <summary>Fails (foreign key) while a product still uses the type.</summary>
        public int Delete(int productTypeID)
        {
            return DBHelper.Execute("DELETE FROM L_ProductType WHERE ProductTypeID = @p0", productTypeID);
        }
    }

    public class L_ProductInfoTableAdapter
    {
        /// <summary>
        /// The inner join hides any product whose type row is missing.
        /// </summary>
        private const string Select = "SELECT p.ProductID, p.ProductName, p.ProductTypeID, t.ProductTypeName FROM L_ProductInfo p JOIN L_ProductType t ON t.ProductTypeID = p.ProductTypeID ";

        /// <summary>Products whose name contains the text (LIKE wildcards allowed); all products for null.</summary>
        public MaintenanceDAL.L_ProductInfoDataTable GetProductInfoByName(string productName)
        {
            // As with lines, null skips the filter, which a null pattern would otherwise turn into
            // no rows.
            if (productName == null)
            {
                return DBHelper.Fill(new MaintenanceDAL.L_ProductInfoDataTable(), Select + "ORDER BY p.ProductName");
            }
            return DBHelper.Fill(new MaintenanceDAL.L_ProductInfoDataTable(), Select + "WHERE p.ProductName ILIKE '%' || @p0 || '%' ORDER BY p.ProductName", productName);
        }

        public MaintenanceDAL.L_ProductInfoDataTable GetProductInfoByID(int productID)
        {
            return DBHelper.Fill(new MaintenanceDAL.L_ProductInfoDataTable(), Select + "WHERE p.ProductID = @p0", productID);
        }

        public int Insert(string productName, int productTypeID)
        {
            return DBHelper.Execute("INSERT INTO L_ProductInfo (ProductName, ProductTypeID) VALUES (@p0, @p1)", productName, productTypeID);
        }

        public int Update(string productName, int productTypeID, int productID)
        {
            return DBHelper.Execute("UPDATE L_ProductInfo SET ProductName = @p0, ProductTypeID = @p1 WHERE ProductID = @p2", productName, productTypeID, productID);
        }

        public int Delete(int productID)
        {
            return DBHelper.Execute("DELETE FROM L_ProductInfo WHERE ProductID = @p0", productID);
        }
    }

    public class L_StopReasonTableAdapter
    {
        public MaintenanceDAL.L_StopReasonDataTable GetAllStopReason()
        {
            // Sorted by ID, unlike the name-sorted stop-reason list in the detail-fill adapters.
            return DBHelper.Fill(new MaintenanceDAL.L_StopReasonDataTable(), "SELECT StopReasonID, StopReasonName, StopReasonTypeID FROM L_StopReason ORDER BY StopReasonID");
        }
    }

    /// <summary>
    /// Analysis categories (L_AnalysisType) or prevention categories (L_PreventType): the same shape,
    /// stop reason -1 stored for a general category.
    /// </summary>
    public class L_CategoryTableAdapter
    {
        /// <summary>
        /// Set once in the constructor and spliced as text into every statement.
        /// </summary>
        private readonly string table;
        private readonly string key;
        private readonly string name;

        /// <param name="kind">"Analysis" or "Prevent".</param>
        public L_CategoryTableAdapter(string kind)
        {
            // Example: kind "Prevent" gives L_PreventType, PreventTypeID and PreventTypeName. kind
            // goes into the SQL text itself, not into a bound parameter.
            table = "L_" + kind + "Type";
            key = kind + "TypeID";
            name = kind + "TypeName";
        }

        private string Select
        {
            get
            {
                // StopReasonID and StopReasonName come from the joined reason r, not from c. A
                // category stored with -1 therefore shows both as null whenever no L_StopReason
                // row has ID -1.
                return "SELECT c." + key + " AS TypeID, c." + name + " AS TypeName, r.StopReasonID, r.StopReasonName, c.Hit FROM " + table
                    + " c LEFT JOIN L_StopReason r ON r.StopReasonID = c.StopReasonID ";
            }
        }

        public MaintenanceDAL.L_CategoryDataTable GetAll()
        {
            return DBHelper.Fill(new MaintenanceDAL.L_CategoryDataTable(), Select + "ORDER BY c." + key);
        }

        public MaintenanceDAL.L_CategoryDataTable GetByStopReasonID(int stopReasonID)
        {
            // Filters on the stored c.StopReasonID, so -1 returns the general categories.
            return DBHelper.Fill(new MaintenanceDAL.L_CategoryDataTable(), Select + "WHERE c.StopReasonID = @p0 ORDER BY c." + key, stopReasonID);
        }

        public MaintenanceDAL.L_CategoryDataTable GetByID(int typeID)
        {
            return DBHelper.Fill(new MaintenanceDAL.L_CategoryDataTable(), Select + "WHERE c." + key + " = @p0", typeID);
        }

        public int Insert(string typeName, int stopReasonID)
        {
            // Pass -1 as stopReasonID for a general category; Hit is not set by this statement.
            return DBHelper.Execute("INSERT INTO " + table + " (" + name + ", StopReasonID) VALUES (@p0, @p1)", typeName, stopReasonID);
        }

        public int Update(string typeName, int stopReasonID, int typeID)
        {
            // Moving a category to another reason or renaming it leaves its Hit count unchanged.
            return DBHelper.Execute("UPDATE " + table + " SET " + name + " = @p0, StopReasonID = @p1 WHERE " + key + " = @p2", typeName, stopReasonID, typeID);
        }

        public int Delete(int typeID)
        {
            return DBHelper.Execute("DELETE FROM " + table + " WHERE " + key + " = @p0", typeID);
        }
    }
}
