/*
 * Passes each department read and write straight to one table adapter, except deletion, which
 * first asks that adapter how many child departments exist and throws instead of deleting when any
 * do.
 */
using System;
using DataAccess.UserManager;
using DataAccess.UserManager.UserManagerDALTableAdapters;

namespace BusinessLogic.UserManager
{
    /// <summary>
    /// Departments; ParentID 0 means no parent.
    /// </summary>
    public partial class DeptManagerBLL
    {
        /// <summary>
        /// Created with each instance and shared by every method, so all calls on one instance go
        /// through the same adapter.
        /// </summary>
        private DeptTableAdapter adapter = new DeptTableAdapter();

        public UserManagerDAL.L_DeptDataTable GetAllDept()
        {
            return adapter.GetAllDept();
        }

        public UserManagerDAL.L_DeptDataTable GetDeptByID(int DeptID)
        {
            return adapter.GetDeptByID(DeptID);
        }

        public int InsertDept(string DeptName, int ParentID)
        {
            return adapter.Insert(DeptName, ParentID);
        }

        public int UpdateDept(int DeptID, string DeptName, int ParentID)
        {
            return adapter.Update(DeptID, DeptName, ParentID);
        }

        /// <summary>
        /// A department that still has child departments (or, through the database, users) is not deleted.
        /// </summary>
        public int DeleteDept(int DeptID)
        {
            // With a count of 1 or more, Delete is never called and the caller gets
            // InvalidOperationException instead of a row count.
            if (adapter.GetChildCount(DeptID) > 0)
            {
                throw new InvalidOperationException("The department has child departments.");
            }
            return adapter.Delete(DeptID);
        }
    }
}
