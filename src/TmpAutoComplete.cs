namespace LS.Maintenance
{
    public class AutoComplete
    {
        public string getSupplierIDByName(string name) { return name; }
    }
}
