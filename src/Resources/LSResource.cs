namespace Resources {
    /// <summary>
    ///   The messages of App_GlobalResources/LSResource.resx, read like LSGlobalInfomation.
    /// </summary>
    internal class LSResource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Resources.LSResource", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                }
                return resourceMan;
            }
        }

        internal static string CLCW0005 {
            get {
                return ResourceManager.GetString("CLCW0005", resourceCulture);
            }
        }

        internal static string CLCW0017 {
            get {
                return ResourceManager.GetString("CLCW0017", resourceCulture);
            }
        }

        internal static string CLCW0019 {
            get {
                return ResourceManager.GetString("CLCW0019", resourceCulture);
            }
        }

        internal static string CLME0005 {
            get {
                return ResourceManager.GetString("CLME0005", resourceCulture);
            }
        }

        internal static string CLUW0003 {
            get {
                return ResourceManager.GetString("CLUW0003", resourceCulture);
            }
        }

        internal static string CLUW0004 {
            get {
                return ResourceManager.GetString("CLUW0004", resourceCulture);
            }
        }

        internal static string CLUW0008 {
            get {
                return ResourceManager.GetString("CLUW0008", resourceCulture);
            }
        }
    }
}
