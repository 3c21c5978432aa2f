namespace IPAddressSetupView.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IPAddressSetupView.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string ChangeIP {
            get {
                return ResourceManager.GetString("ChangeIP", resourceCulture);
            }
        }
        
        public static string ChangeIPFail {
            get {
                return ResourceManager.GetString("ChangeIPFail", resourceCulture);
            }
        }
        
        public static string ChangeIPInitial {
            get {
                return ResourceManager.GetString("ChangeIPInitial", resourceCulture);
            }
        }
        
        public static string ChangeIPSuccess {
            get {
                return ResourceManager.GetString("ChangeIPSuccess", resourceCulture);
            }
        }
        
        public static string ConnectionTest {
            get {
                return ResourceManager.GetString("ConnectionTest", resourceCulture);
            }
        }
        
        public static string CurrentIP {
            get {
                return ResourceManager.GetString("CurrentIP", resourceCulture);
            }
        }
        
        public static string DestinationIP {
            get {
                return ResourceManager.GetString("DestinationIP", resourceCulture);
            }
        }
        
        public static string IPFomatErroMsg {
            get {
                return ResourceManager.GetString("IPFomatErroMsg", resourceCulture);
            }
        }
        
        public static string IPFormatError {
            get {
                return ResourceManager.GetString("IPFormatError", resourceCulture);
            }
        }
        
        public static string NeedAdmin {
            get {
                return ResourceManager.GetString("NeedAdmin", resourceCulture);
            }
        }
        
        public static string NetworkInterface {
            get {
                return ResourceManager.GetString("NetworkInterface", resourceCulture);
            }
        }
        
        public static string NewIP {
            get {
                return ResourceManager.GetString("NewIP", resourceCulture);
            }
        }
        
        public static string NotImpremented {
            get {
                return ResourceManager.GetString("NotImpremented", resourceCulture);
            }
        }
        
        public static string NotImprementedMsg {
            get {
                return ResourceManager.GetString("NotImprementedMsg", resourceCulture);
            }
        }
        
        public static string NWU {
            get {
                return ResourceManager.GetString("NWU", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string ResetSettings {
            get {
                return ResourceManager.GetString("ResetSettings", resourceCulture);
            }
        }
        
        public static string ResetSettingsFalid {
            get {
                return ResourceManager.GetString("ResetSettingsFalid", resourceCulture);
            }
        }
        
        public static string ReturnInitialValue {
            get {
                return ResourceManager.GetString("ReturnInitialValue", resourceCulture);
            }
        }
        
        public static string SettingsReflected {
            get {
                return ResourceManager.GetString("SettingsReflected", resourceCulture);
            }
        }
        
        public static string ToolName {
            get {
                return ResourceManager.GetString("ToolName", resourceCulture);
            }
        }
    }
}
