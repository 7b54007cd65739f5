namespace BusinessLogic.DetailFill
{
    /// <summary>The member the supplier statistics service (se.asmx) calls.</summary>
    public partial class DetailFillBLL
    {
        /// <summary>True when some line stop names the supplier as a cause.</summary>
        public bool IsTheSupplierUsed(string supplierID)
        {
            return DataAccess.DBHelper.Scalar("SELECT 1 FROM L_SupplierStopReason WHERE SupplierID = @p0 LIMIT 1", supplierID) != null;
        }
    }
}
