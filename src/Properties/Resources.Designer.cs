namespace BDincluded.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("BDincluded.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap _02 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_02", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap title_bj {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("title_bj", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap XDown {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("XDown", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap XEnter {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("XEnter", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Xleave {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Xleave", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap zxDown {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("zxDown", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap zxEnter {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("zxEnter", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap zxleave {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("zxleave", resourceCulture)));
            }
        }
    }
}
