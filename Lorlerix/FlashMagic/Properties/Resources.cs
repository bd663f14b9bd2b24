/*
 * Exposes the assembly's embedded bitmaps as static typed properties. One ResourceManager for the
 * resource set Lorlerix.FlashMagic.Properties.Resources is created on first use and shared by
 * every property. Each property looks its image up by key, passes the Culture override, and casts
 * the result to Bitmap. Setting Culture changes which localized resources later lookups pick;
 * while it is null, the current UI culture is used.
 */
namespace Lorlerix.FlashMagic.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        
        /// <summary>
        /// Null until ResourceManager is first read, then reused.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null unless Culture is set; passed to every GetObject call.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Every member is static, so no instance is needed to read resources.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Only the first call builds the manager; later calls return the cached one. The
                // base name must match the embedded resource name, or later GetObject calls throw
                // MissingManifestResourceException.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorlerix.FlashMagic.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Affects only lookups made after it is set; bitmaps already returned are unchanged.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Property names differ from keys where the key is not a valid identifier: key 1136003205
        /// gets a leading underscore here.
        /// </summary>
        internal static System.Drawing.Bitmap _1136003205 {
            get {
                // GetObject returns null for an unknown key, and the cast passes null through. A
                // resource that is not a Bitmap throws InvalidCastException.
                object obj = ResourceManager.GetObject("1136003205", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap aquanewtlogo {
            get {
                object obj = ResourceManager.GetObject("aquanewtlogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CONFIG {
            get {
                // Lookups are case-sensitive by default, so key CONFIG would not match a resource
                // named Config.
                object obj = ResourceManager.GetObject("CONFIG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Download {
            get {
                object obj = ResourceManager.GetObject("Download", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Exit {
            get {
                object obj = ResourceManager.GetObject("Exit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EYE1 {
            get {
                object obj = ResourceManager.GetObject("EYE1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Find {
            get {
                object obj = ResourceManager.GetObject("Find", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FlashItem {
            get {
                object obj = ResourceManager.GetObject("FlashItem", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap flashmagic {
            get {
                object obj = ResourceManager.GetObject("flashmagic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key contains non-ASCII characters, kept as they are in both the property name and
        /// the lookup.
        /// </summary>
        internal static System.Drawing.Bitmap flashmagic副本 {
            get {
                object obj = ResourceManager.GetObject("flashmagic副本", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Spaces in the key become underscores: key Get Info maps to property Get_Info.
        /// </summary>
        internal static System.Drawing.Bitmap Get_Info {
            get {
                object obj = ResourceManager.GetObject("Get Info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Hein42 {
            get {
                object obj = ResourceManager.GetObject("Hein42", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Home {
            get {
                object obj = ResourceManager.GetObject("Home", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap nntp_up {
            get {
                object obj = ResourceManager.GetObject("nntp_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Osx36 {
            get {
                object obj = ResourceManager.GetObject("Osx36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pictures_Folder {
            get {
                object obj = ResourceManager.GetObject("Pictures Folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Speed_Download reads key Speed Download; Pictures_Folder and System_Tools_XP follow the
        /// same space-to-underscore rule.
        /// </summary>
        internal static System.Drawing.Bitmap Speed_Download {
            get {
                object obj = ResourceManager.GetObject("Speed Download", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// In key Spiderman - Screen, the space, hyphen and space each become an underscore, which
        /// gives three in a row.
        /// </summary>
        internal static System.Drawing.Bitmap Spiderman___Screen {
            get {
                object obj = ResourceManager.GetObject("Spiderman - Screen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap System_Tools_XP {
            get {
                object obj = ResourceManager.GetObject("System Tools XP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Like 打开 below, this property uses its Chinese key verbatim.
        /// </summary>
        internal static System.Drawing.Bitmap 保存 {
            get {
                object obj = ResourceManager.GetObject("保存", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A new image needs a property of the same shape, with its key passed to GetObject exactly
        /// as stored.
        /// </summary>
        internal static System.Drawing.Bitmap 打开 {
            get {
                object obj = ResourceManager.GetObject("打开", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
