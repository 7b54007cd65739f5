/*
 * Looks up the application's message texts by key in the resources compiled into the
 * App_GlobalResources assembly. Each static property returns the entry whose key is the same
 * literal as its own name. All properties share one lazily built ResourceManager, and none of them
 * caches the text it returns. So a caller gets the text in the calling thread's UI culture at the
 * moment it reads the property.
 */
namespace Resources {
    /// <summary>
    ///   The messages of App_GlobalResources/LSResource.resx, read like LSGlobalInfomation.
    /// </summary>
    internal class LSResource {

        /// <summary>
        /// Null until ResourceManager is first read, then kept for the life of the application
        /// domain. Every property goes through that getter, so none of them touches this field
        /// directly.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Private and never assigned in this class, so it stays null. Every GetString call below
        /// then passes a null culture, which makes ResourceManager use the current thread's UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Each property calls this getter. The first call builds the manager and every later call
        /// returns the same instance.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The check has no lock. Two threads reading for the first time may each build a
                // manager. The last assignment stays, and both instances read the same resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The assembly is loaded by its name. If it cannot be found, Assembly.Load
                    // throws here, and so does the property that triggered the first read. The
                    // base name "Resources.LSResource" must match the compiled resource name
                    // inside that assembly, or lookups throw MissingManifestResourceException.
                    resourceMan = new global::System.Resources.ResourceManager("Resources.LSResource", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                }
                // The manager loads a resource set per culture only when a lookup first needs that
                // culture. Later lookups read from that loaded set.
                return resourceMan;
            }
        }

        /// <summary>
        /// The key is a string literal, not derived from the property name. Renaming the property
        /// leaves the lookup unchanged, but renaming the key in the .resx requires changing this
        /// literal as well.
        /// </summary>
        internal static string CLAE0001 {
            get {
                // With a null culture the result follows the current thread's UI culture. For
                // example, a thread whose UI culture is a specific culture gets that culture's
                // entry. If that entry is absent, it gets the parent culture's entry, and finally
                // the neutral one.
                return ResourceManager.GetString("CLAE0001", resourceCulture);
            }
        }

        internal static string CLAE0002 {
            get {
                return ResourceManager.GetString("CLAE0002", resourceCulture);
            }
        }

        internal static string CLAE0003 {
            get {
                return ResourceManager.GetString("CLAE0003", resourceCulture);
            }
        }

        internal static string CLAE0005 {
            get {
                return ResourceManager.GetString("CLAE0005", resourceCulture);
            }
        }

        internal static string CLAE0006 {
            get {
                return ResourceManager.GetString("CLAE0006", resourceCulture);
            }
        }

        internal static string CLAE0007 {
            get {
                return ResourceManager.GetString("CLAE0007", resourceCulture);
            }
        }

        internal static string CLAE0008 {
            get {
                return ResourceManager.GetString("CLAE0008", resourceCulture);
            }
        }

        internal static string CLAE0009 {
            get {
                return ResourceManager.GetString("CLAE0009", resourceCulture);
            }
        }

        internal static string CLAE0010 {
            get {
                return ResourceManager.GetString("CLAE0010", resourceCulture);
            }
        }

        internal static string CLAE0011 {
            get {
                return ResourceManager.GetString("CLAE0011", resourceCulture);
            }
        }

        internal static string CLAE0012 {
            get {
                return ResourceManager.GetString("CLAE0012", resourceCulture);
            }
        }

        internal static string CLAE0013 {
            get {
                return ResourceManager.GetString("CLAE0013", resourceCulture);
            }
        }

        internal static string CLAE0014 {
            get {
                return ResourceManager.GetString("CLAE0014", resourceCulture);
            }
        }

        internal static string CLAE0016 {
            get {
                return ResourceManager.GetString("CLAE0016", resourceCulture);
            }
        }

        internal static string CLAE0018 {
            get {
                return ResourceManager.GetString("CLAE0018", resourceCulture);
            }
        }

        internal static string CLAE0019 {
            get {
                return ResourceManager.GetString("CLAE0019", resourceCulture);
            }
        }

        internal static string CLAE0020 {
            get {
                return ResourceManager.GetString("CLAE0020", resourceCulture);
            }
        }

        /// <summary>
        /// Lookups go straight to the shared manager on every read. Reading the same property twice
        /// under different UI cultures can therefore return two different texts.
        /// </summary>
        internal static string CLCW0005 {
            get {
                return ResourceManager.GetString("CLCW0005", resourceCulture);
            }
        }

        internal static string CLCW0007 {
            get {
                return ResourceManager.GetString("CLCW0007", resourceCulture);
            }
        }

        internal static string CLCW0008 {
            get {
                return ResourceManager.GetString("CLCW0008", resourceCulture);
            }
        }

        internal static string CLCW0009 {
            get {
                return ResourceManager.GetString("CLCW0009", resourceCulture);
            }
        }

        internal static string CLCW0016 {
            get {
                return ResourceManager.GetString("CLCW0016", resourceCulture);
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

        /// <summary>
        /// If no culture on the fallback chain has this key, GetString returns null rather than
        /// throwing. A caller that concatenates the value then gets no text, and one that
        /// dereferences it gets a NullReferenceException.
        /// </summary>
        internal static string CLFE0001 {
            get {
                return ResourceManager.GetString("CLFE0001", resourceCulture);
            }
        }

        internal static string CLFE0002 {
            get {
                return ResourceManager.GetString("CLFE0002", resourceCulture);
            }
        }

        internal static string CLFE0003 {
            get {
                return ResourceManager.GetString("CLFE0003", resourceCulture);
            }
        }

        internal static string CLFE0004 {
            get {
                return ResourceManager.GetString("CLFE0004", resourceCulture);
            }
        }

        internal static string CLFE0005 {
            get {
                return ResourceManager.GetString("CLFE0005", resourceCulture);
            }
        }

        /// <summary>
        /// A satellite resource set that lacks this key does not cause an error. The lookup falls
        /// back to the parent culture and then to the neutral resources in App_GlobalResources.
        /// </summary>
        internal static string CLFW0001 {
            get {
                return ResourceManager.GetString("CLFW0001", resourceCulture);
            }
        }

        internal static string CLFW0002 {
            get {
                return ResourceManager.GetString("CLFW0002", resourceCulture);
            }
        }

        internal static string CLFW0003 {
            get {
                return ResourceManager.GetString("CLFW0003", resourceCulture);
            }
        }

        internal static string CLFW0004 {
            get {
                return ResourceManager.GetString("CLFW0004", resourceCulture);
            }
        }

        internal static string CLFW0005 {
            get {
                return ResourceManager.GetString("CLFW0005", resourceCulture);
            }
        }

        internal static string CLFW0006 {
            get {
                return ResourceManager.GetString("CLFW0006", resourceCulture);
            }
        }

        internal static string CLFW0007 {
            get {
                return ResourceManager.GetString("CLFW0007", resourceCulture);
            }
        }

        internal static string CLFW0008 {
            get {
                return ResourceManager.GetString("CLFW0008", resourceCulture);
            }
        }

        internal static string CLFW0009 {
            get {
                return ResourceManager.GetString("CLFW0009", resourceCulture);
            }
        }

        internal static string CLFW0010 {
            get {
                return ResourceManager.GetString("CLFW0010", resourceCulture);
            }
        }

        internal static string CLFW0011 {
            get {
                return ResourceManager.GetString("CLFW0011", resourceCulture);
            }
        }

        internal static string CLFW0012 {
            get {
                return ResourceManager.GetString("CLFW0012", resourceCulture);
            }
        }

        internal static string CLFW0013 {
            get {
                return ResourceManager.GetString("CLFW0013", resourceCulture);
            }
        }

        internal static string CLFW0014 {
            get {
                return ResourceManager.GetString("CLFW0014", resourceCulture);
            }
        }

        internal static string CLFW0015 {
            get {
                return ResourceManager.GetString("CLFW0015", resourceCulture);
            }
        }

        internal static string CLFW0016 {
            get {
                return ResourceManager.GetString("CLFW0016", resourceCulture);
            }
        }

        internal static string CLFW0017 {
            get {
                return ResourceManager.GetString("CLFW0017", resourceCulture);
            }
        }

        internal static string CLFW0018 {
            get {
                return ResourceManager.GetString("CLFW0018", resourceCulture);
            }
        }

        /// <summary>
        /// No string is stored in this class, so a changed .resx takes effect whenever a new
        /// manager is built. That happens once per application domain.
        /// </summary>
        internal static string CLME0003 {
            get {
                return ResourceManager.GetString("CLME0003", resourceCulture);
            }
        }

        internal static string CLME0005 {
            get {
                return ResourceManager.GetString("CLME0005", resourceCulture);
            }
        }

        /// <summary>
        /// The class and its properties are internal, so only code compiled into the same assembly
        /// can read these messages. Other assemblies must go through ResourceManager with the same
        /// base name.
        /// </summary>
        internal static string CLMI0001 {
            get {
                return ResourceManager.GetString("CLMI0001", resourceCulture);
            }
        }

        internal static string CLMI0002 {
            get {
                return ResourceManager.GetString("CLMI0002", resourceCulture);
            }
        }

        internal static string CLMI0003 {
            get {
                return ResourceManager.GetString("CLMI0003", resourceCulture);
            }
        }

        internal static string CLMI0004 {
            get {
                return ResourceManager.GetString("CLMI0004", resourceCulture);
            }
        }

        internal static string CLMI0005 {
            get {
                return ResourceManager.GetString("CLMI0005", resourceCulture);
            }
        }

        internal static string CLMI0006 {
            get {
                return ResourceManager.GetString("CLMI0006", resourceCulture);
            }
        }

        /// <summary>
        /// Keys here are case-sensitive as written. The .resx entry must use exactly this spelling
        /// for GetString to find it.
        /// </summary>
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

        /// <summary>
        /// Adding a message takes two steps: an entry in the .resx, and a property here whose
        /// literal key matches that entry.
        /// </summary>
        internal static string CLUW0011 {
            get {
                return ResourceManager.GetString("CLUW0011", resourceCulture);
            }
        }
    }
}
