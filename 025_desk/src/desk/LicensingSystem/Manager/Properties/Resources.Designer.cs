namespace desk.LicensingSystem.Manager.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("desk.LicensingSystem.Manager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static DevExpress.Utils.Svg.SvgImage Icon_Manager {
            get {
                object obj = ResourceManager.GetObject("Icon_Manager", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }
        
        internal static string MainDialog_AddAasActivation_Error_Please_try_again {
            get {
                return ResourceManager.GetString("MainDialog_AddAasActivation_Error_Please_try_again", resourceCulture);
            }
        }
        
        internal static string MainDialog_D8HnBFyxW_Attantion_no_license_valid {
            get {
                return ResourceManager.GetString("MainDialog_D8HnBFyxW_Attantion_no_license_valid", resourceCulture);
            }
        }
        
        internal static string MainDialog_D8HnBFyxW_Attantion_no_license_valid_1 {
            get {
                return ResourceManager.GetString("MainDialog_D8HnBFyxW_Attantion_no_license_valid_1", resourceCulture);
            }
        }
        
        internal static string MainDialog_D8HnBFyxW_Attantion_no_license_valid_2 {
            get {
                return ResourceManager.GetString("MainDialog_D8HnBFyxW_Attantion_no_license_valid_2", resourceCulture);
            }
        }
        
        internal static string MainDialog_D8HnBFyxW_Attantion_no_license_valid_3 {
            get {
                return ResourceManager.GetString("MainDialog_D8HnBFyxW_Attantion_no_license_valid_3", resourceCulture);
            }
        }
        
        internal static string MainDialog_Load_Information_load_main_dialog_layout {
            get {
                return ResourceManager.GetString("MainDialog_Load_Information_load_main_dialog_layout", resourceCulture);
            }
        }
        
        internal static string MainDialog_MhpYVWhwgO_Attention0 {
            get {
                return ResourceManager.GetString("MainDialog_MhpYVWhwgO_Attention0", resourceCulture);
            }
        }
        
        internal static string MainDialog_MhpYVWhwgO_Attention1 {
            get {
                return ResourceManager.GetString("MainDialog_MhpYVWhwgO_Attention1", resourceCulture);
            }
        }
        
        internal static string MainDialog_MhpYVWhwgO_Attention2 {
            get {
                return ResourceManager.GetString("MainDialog_MhpYVWhwgO_Attention2", resourceCulture);
            }
        }
        
        internal static string MainDialog_MhpYVWhwgO_Attention3 {
            get {
                return ResourceManager.GetString("MainDialog_MhpYVWhwgO_Attention3", resourceCulture);
            }
        }
        
        internal static string MainDialog_NzmSJKZtBt_Administrator {
            get {
                return ResourceManager.GetString("MainDialog_NzmSJKZtBt_Administrator", resourceCulture);
            }
        }
        
        internal static string MainDialog_NzmSJKZtBt_Appversion {
            get {
                return ResourceManager.GetString("MainDialog_NzmSJKZtBt_Appversion", resourceCulture);
            }
        }
        
        internal static string MainDialog_RdsOnlinetestClick_Informations__Services_is_working {
            get {
                return ResourceManager.GetString("MainDialog_RdsOnlinetestClick_Informations__Services_is_working", resourceCulture);
            }
        }
        
        internal static string MainDialog_RdsOnlinetestClick_Ping_API_Connection_works {
            get {
                return ResourceManager.GetString("MainDialog_RdsOnlinetestClick_Ping_API_Connection_works", resourceCulture);
            }
        }
        
        internal static string MainDialog_RdsOnlinetestClick_Ping_API_Endpoint {
            get {
                return ResourceManager.GetString("MainDialog_RdsOnlinetestClick_Ping_API_Endpoint", resourceCulture);
            }
        }
        
        internal static string MainDialog_RdsOnlinetestClick_SOAP_API_Connection_does_not_work {
            get {
                return ResourceManager.GetString("MainDialog_RdsOnlinetestClick_SOAP_API_Connection_does_not_work", resourceCulture);
            }
        }
        
        internal static string MainDialog_RdsOnlinetestClick_SOAP_API_Connection_works {
            get {
                return ResourceManager.GetString("MainDialog_RdsOnlinetestClick_SOAP_API_Connection_works", resourceCulture);
            }
        }
        
        internal static string MainDialog_RdsOnlinetestClick_The_following_exception_was_returned {
            get {
                return ResourceManager.GetString("MainDialog_RdsOnlinetestClick_The_following_exception_was_returned", resourceCulture);
            }
        }
        
        internal static string MainDialog_RdsOnlinetestClick_does_not_answer {
            get {
                return ResourceManager.GetString("MainDialog_RdsOnlinetestClick_does_not_answer", resourceCulture);
            }
        }
        
        internal static string MainDialog_ReadFromAPITest_Information_Abort {
            get {
                return ResourceManager.GetString("MainDialog_ReadFromAPITest_Information_Abort", resourceCulture);
            }
        }
        
        internal static string MainDialog_ReadFromAPITest_Information_Read {
            get {
                return ResourceManager.GetString("MainDialog_ReadFromAPITest_Information_Read", resourceCulture);
            }
        }
        
        internal static string MainDialog_ReadFromAPITest_Information_you_need_first_to_configure_webservice_properties {
            get {
                return ResourceManager.GetString("MainDialog_ReadFromAPITest_Information_you_need_first_to_configure_webservice_properties", resourceCulture);
            }
        }
        
        internal static string MainDialog_ReadFromAPITest_Retry {
            get {
                return ResourceManager.GetString("MainDialog_ReadFromAPITest_Retry", resourceCulture);
            }
        }
        
        internal static string MainDialog_ReadFromAPI_Info_Reading_licensings {
            get {
                return ResourceManager.GetString("MainDialog_ReadFromAPI_Info_Reading_licensings", resourceCulture);
            }
        }
        
        internal static string MainDialog_ReadFromAPI_Info_read_licensings {
            get {
                return ResourceManager.GetString("MainDialog_ReadFromAPI_Info_read_licensings", resourceCulture);
            }
        }
        
        internal static string MainDialog_p4lSMS6cgq_Information_load_licensings {
            get {
                return ResourceManager.GetString("MainDialog_p4lSMS6cgq_Information_load_licensings", resourceCulture);
            }
        }
        
        internal static string MainDialog_xYdc3SyhBy_Error_a_problem_occured_while_viewing_the_item {
            get {
                return ResourceManager.GetString("MainDialog_xYdc3SyhBy_Error_a_problem_occured_while_viewing_the_item", resourceCulture);
            }
        }
        
        internal static string MainDialog_xYdc3SyhBy_Error_object_is_Null {
            get {
                return ResourceManager.GetString("MainDialog_xYdc3SyhBy_Error_object_is_Null", resourceCulture);
            }
        }
        
        internal static string MainDialog_xYdc3SyhBy_Error_only_one_item_ant_be_selected {
            get {
                return ResourceManager.GetString("MainDialog_xYdc3SyhBy_Error_only_one_item_ant_be_selected", resourceCulture);
            }
        }
        
        internal static string ReadFromAPI_AttentionNoSoftwareDetect_No_software_detected {
            get {
                return ResourceManager.GetString("ReadFromAPI_AttentionNoSoftwareDetect_No_software_detected", resourceCulture);
            }
        }
        
        internal static string ReadFromAPI_AttentionNoSoftwareDetect_Should_software_be_received_from_licensing_software {
            get {
                return ResourceManager.GetString("ReadFromAPI_AttentionNoSoftwareDetect_Should_software_be_received_from_licensing_software", resourceCulture);
            }
        }
        
        internal static string ReadFromAPI_Attention_you_will_then_switch_to_settings_store_the_required_information_and_try_again {
            get {
                return ResourceManager.GetString("ReadFromAPI_Attention_you_will_then_switch_to_settings_store_the_required_information_and_try_again", resourceCulture);
            }
        }
        
        internal static DevExpress.Utils.Svg.SvgImage actions_checkcircled {
            get {
                object obj = ResourceManager.GetObject("actions_checkcircled", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }
        
        internal static DevExpress.Utils.Svg.SvgImage actions_deletecircled {
            get {
                object obj = ResourceManager.GetObject("actions_deletecircled", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }
        
        internal static DevExpress.Utils.Svg.SvgImage warning {
            get {
                object obj = ResourceManager.GetObject("warning", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }
        
        internal static string Value01 {
            get {
                return ResourceManager.GetString("Value01", resourceCulture);
            }
        }
    }
}
