/*
 * Generates an Android manifest and its companion resource files as an MSBuild task. Boolean task
 * parameters choose permissions and integrations, and KeysString supplies semicolon-separated
 * name=value settings that FindValue looks up. Execute parses those settings and fills the
 * placeholders of a template kept in ProjectDir. Each inserted block is built from small element
 * objects that render themselves as indented XML, and the result is written to OutputFile. Execute
 * then writes strings.xml and, depending on flags, splash, style, color and provider-path files
 * next to OutputFile. Some block builders also set flags such as Wake_lock and Internet, so the
 * order in which placeholders are filled matters.
 */
using Elrevia.Build.Tasks.Common.Metadata;
using Elrevia.Build.Tasks.Common;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System;

namespace Elrevia.Build.Tasks.Shared
{
    /// <summary>
    /// An MSBuild task whose public properties are its parameters. The template and the settings
    /// string decide which parts of the generated XML appear; the flags decide the extra
    /// permissions, components and resource files.
    /// </summary>
    public class CreateAndroidManifestFile : Microsoft.Build.Utilities.Task
    {
        /// <summary>
        /// Describes the one service class found in a jar by GetAndroidService, together with the
        /// two markers that change how WriteServicesStr declares it.
        /// </summary>
        public struct AndroidService
        {
            /// <summary>
            /// Dotted class name, such as "a.b.Foo". It is empty when the jar held no matching
            /// service class, and WriteServicesStr then skips the jar.
            /// </summary>
            public string name;

            /// <summary>
            /// True when a LocalBinder class sat beside the service; the service is then declared
            /// with exported set to false.
            /// </summary>
            public bool LocalService;

            /// <summary>
            /// True when a JobIntentServiceIdentifier class was found; the service then gets the
            /// BIND_JOB_SERVICE permission and WAKE_LOCK is switched on.
            /// </summary>
            public bool JobService;
        }

        #region AndroidManifestElement Classes
        /// <summary>
        /// Base for the manifest element types. Each instance holds its own child list and its own
        /// output buffer, and renders itself as indented XML text in GetString, nesting its
        /// children through PopulateElements.
        /// </summary>
        private class AndroidManifestElement
        {
            /// <summary>
            /// Children in insertion order. PopulateElements renders them in that order, and
            /// GetElementFinalChar uses their count to decide between a self-closing tag and an
            /// open tag.
            /// </summary>
            private List<AndroidManifestElement> ElementList = new List<AndroidManifestElement>();

            /// <summary>
            /// Buffer that GetString overrides append to. AppendString copies it into the caller's
            /// builder, so each element owns its rendered text.
            /// </summary>
            protected StringBuilder OutStr = new StringBuilder();

            private string _enabled;
            /// <summary>
            /// Every attribute property follows this pattern. The setter stores the raw value, and
            /// the getter returns it wrapped as a leading-space XML attribute, so "true" becomes `
            /// android:enabled="true"`. The getter writes the wrapped text back into the field
            /// before returning it, and each GetString override reads each attribute once. An unset
            /// attribute reads as null, which string concatenation treats as empty, so it simply
            /// drops out of the tag.
            /// </summary>
            public string enabled
            {
                get
                {
                    if (!string.IsNullOrEmpty(_enabled))
                    {
                        _enabled = " android:enabled=\"" + _enabled + "\"";
                    }
                    return _enabled;
                }
                set
                { _enabled = value; }
            }

            private string _required;
            public string required
            {
                get
                {
                    if (!string.IsNullOrEmpty(_required))
                    {
                        _required = " android:required=\"" + _required + "\"";
                    }
                    return _required;
                }
                set
                { _required = value; }
            }

            private string _exported;
            public string exported
            {
                get
                {
                    if (!string.IsNullOrEmpty(_exported))
                    {
                        _exported = " android:exported=\"" + _exported + "\"";
                    }
                    return _exported;
                }
                set
                { _exported = value; }
            }
            private string _description;
            public string description
            {
                get
                {
                    if (!string.IsNullOrEmpty(_description))
                    {
                        _description = " android:description=\"" + _description + "\"";
                    }
                    return _description;
                }
                set
                { _description = value; }
            }
            private string _icon;
            public string icon
            {
                get
                {
                    if (!string.IsNullOrEmpty(_icon))
                    {
                        _icon = " android:icon=\"" + _icon + "\"";
                    }
                    return _icon;
                }
                set
                { _icon = value; }
            }
            private string _label;
            public string label
            {
                get
                {
                    if (!string.IsNullOrEmpty(_label))
                    {
                        _label = " android:label=\"" + _label + "\"";
                    }
                    return _label;
                }
                set
                { _label = value; }
            }
            private string _name;
            public string name
            {
                get
                {
                    if (!string.IsNullOrEmpty(_name))
                    {
                        _name = " android:name=\"" + _name + "\"";
                    }
                    return _name;
                }
                set
                { _name = value; }
            }
            private string _permission;
            public string permission
            {
                get
                {
                    if (!string.IsNullOrEmpty(_permission))
                    {
                        _permission = " android:permission=\"" + _permission + "\"";
                    }
                    return _permission;
                }
                set
                { _permission = value; }
            }
            private string _permissonGroup;
            /// <summary>
            /// Rendered under the attribute name spelled exactly as the property is.
            /// </summary>
            public string permissonGroup
            {
                get
                {
                    if (!string.IsNullOrEmpty(_permissonGroup))
                    {
                        _permissonGroup = " android:permissonGroup=\"" + _permissonGroup + "\"";
                    }
                    return _permissonGroup;
                }
                set
                { _permissonGroup = value; }
            }
            private string _protectionLevel;
            public string protectionLevel
            {
                get
                {
                    if (!string.IsNullOrEmpty(_protectionLevel))
                    {
                        _protectionLevel = " android:protectionLevel=\"" + _protectionLevel + "\"";
                    }
                    return _protectionLevel;
                }
                set
                { _protectionLevel = value; }
            }
            private string _process;
            public string process
            {
                get
                {
                    if (!string.IsNullOrEmpty(_process))
                    {
                        _process = " android:process=\"" + _process + "\"";
                    }
                    return _process;
                }
                set
                { _process = value; }
            }
            private string _priority;
            /// <summary>
            /// Only IntentFilter renders this attribute. WriteServicesStr uses it to give one
            /// messaging filter a priority of -500.
            /// </summary>
            public string priority
            {
                get
                {
                    if (!string.IsNullOrEmpty(_priority))
                    {
                        _priority = " android:priority=\"" + _priority + "\"";
                    }
                    return _priority;
                }
                set
                { _priority = value; }
            }
            private string _isolatedProcess;
            public string isolatedProcess
            {
                get
                {
                    if (!string.IsNullOrEmpty(_isolatedProcess))
                    {
                        _isolatedProcess = " android:isolatedProcess=\"" + _isolatedProcess + "\"";
                    }
                    return _isolatedProcess;
                }
                set
                { _isolatedProcess = value; }
            }
            private string _configChanges;
            public string configChanges
            {
                get
                {
                    if (!string.IsNullOrEmpty(_configChanges))
                    {
                        _configChanges = " android:configChanges=\"" + _configChanges + "\"";
                    }
                    return _configChanges;
                }
                set
                { _configChanges = value; }
            }
            private string _theme;
            public string theme
            {
                get
                {
                    if (!string.IsNullOrEmpty(_theme))
                    {
                        _theme = " android:theme=\"" + _theme + "\"";
                    }
                    return _theme;
                }
                set
                { _theme = value; }
            }
            private string _scheme;
            /// <summary>
            /// Only Data renders this attribute. It carries the URI scheme of a queries intent,
            /// such as "https".
            /// </summary>
            public string scheme
            {
                get
                {
                    if (!string.IsNullOrEmpty(_scheme))
                    {
                        _scheme = " android:scheme=\"" + _scheme + "\"";
                    }
                    return _scheme;
                }
                set
                { _scheme = value; }
            }
            private string _directBootAware;
            public string directBootAware
            {
                get
                {
                    if (!string.IsNullOrEmpty(_directBootAware))
                    {
                        _directBootAware = " android:directBootAware=\"" + _directBootAware + "\"";
                    }
                    return _directBootAware;
                }
                set
                { _directBootAware = value; }
            }
            private string _value;
            /// <summary>
            /// Rendered by MetaData. An empty string reads back as empty, so a meta-data element
            /// with no value omits android:value.
            /// </summary>
            public string value
            {
                get
                {
                    if (!string.IsNullOrEmpty(_value))
                    {
                        _value = " android:value=\"" + _value + "\"";
                    }
                    return _value;
                }
                set
                { _value = value; }
            }
            private string _resource;
            /// <summary>
            /// Unlike the other attributes, resource returns its raw value. getResourceAttribute
            /// builds the XML form, so reading the property leaves the stored value untouched.
            /// </summary>
            public string resource
            {
                get
                { return _resource; }
                set
                { _resource = value; }
            }

            /// <summary>
            /// Returns ` android:resource="…"` when a resource is set, and an empty string
            /// otherwise, so MetaData can concatenate it unconditionally.
            /// </summary>
            public string getResourceAttribute()
            {
                if (!string.IsNullOrEmpty(_resource))
                {
                    return " android:resource=\"" + _resource + "\"";
                }
                return "";
            }

            private string _indent;
            /// <summary>
            /// Whitespace before this element's own opening and closing tags, and the base that
            /// PopulateElements adds four spaces to for children. It reads as an empty string when
            /// never set.
            /// </summary>
            public string indent
            {
                get
                {
                    if (_indent == null)
                    {
                        _indent = "";
                    }
                    return _indent;
                }
                set
                { _indent = value; }
            }

            /// <summary>
            /// Writes every child into this element's buffer at this element's indent plus four
            /// spaces, and returns whether any child existed so the caller knows a closing tag is
            /// needed. Example: a Receiver with an 8-space indent and one IntentFilter child places
            /// "&lt;intent-filter" at 12 spaces. That filter's own 12-space indent then places its
            /// Action at 16 and its closing tag at 12.
            /// </summary>
            protected bool PopulateElements()
            {
                var List = GetElementList();
                System.Type t = null;
                for (int i = 0; i < List.Count; i++)
                {
                    AndroidManifestElement e = List[i];
                    System.Type tt = e.GetType();
                    // A blank line separates neighbouring children of different types. An Intent
                    // holding Action, Category and Data gets a blank line between each pair, while
                    // three MetaData children in a row get none.
                    if (i > 0)
                    {
                        if (tt != t)
                        {
                            OutStr.AppendLine();
                        }
                    }
                    t = tt;
                    // The parent's indent is written here, not by the child. For that reason
                    // IntentFilter and Intent do not prefix their own opening line.
                    OutStr.Append(indent);
                    OutStr.Append("    ");
                    e.AppendString(OutStr);
                }

                // True exactly when GetElementFinalChar chose ">", so opening and closing tags
                // stay paired.
                return List.Count > 0;
            }

            /// <summary>
            /// Ends the opening tag with " /&gt;" when there are no children and with "&gt;" when
            /// children follow. Example: a MetaData with no children renders `&lt;meta-data …
            /// /&gt;` on one line.
            /// </summary>
            protected string GetElementFinalChar()
            {
                string Str = " />";
                if (GetElementList().Count > 0)
                {
                    Str = ">";
                }
                return Str;
            }

            /// <summary>
            /// Appends a child. Its order relative to other children sets both output order and
            /// where blank lines fall.
            /// </summary>
            public void AddElement(AndroidManifestElement Element)
            {
                ElementList.Add(Element);
            }

            public List<AndroidManifestElement> GetElementList()
            {
                return ElementList;
            }

            /// <summary>
            /// The base returns its buffer unchanged. Subclasses append their markup to OutStr
            /// before returning it, so the buffer holds the element's full text after the call.
            /// </summary>
            public virtual StringBuilder GetString()
            {
                return OutStr;
            }

            /// <summary>
            /// Copies this element's rendered text into a caller's builder. Parents use it on
            /// children through PopulateElements, and the Write*Str builders use it on top-level
            /// elements.
            /// </summary>
            public virtual void AppendString(StringBuilder Str)
            {
                Str.Append(GetString().ToString());
            }

        }

        /// <summary>
        /// Renders &lt;intent-filter&gt; with optional icon, label, name and priority. The opening
        /// line carries no indent because the parent wrote it; this element's own indent serves the
        /// closing tag and its children.
        /// </summary>
        private class IntentFilter : AndroidManifestElement
        {
            public override StringBuilder GetString()
            {
                OutStr.AppendLine("<intent-filter" + icon + label + name + priority + GetElementFinalChar());
                // A filter with no children is self-closed by GetElementFinalChar, so no closing
                // tag is added.
                if (PopulateElements())
                {
                    OutStr.AppendLine(indent + "</intent-filter>");
                }
                return OutStr;
            }
        }

        /// <summary>
        /// A leaf element. The shown builders never give Action, Category, Data or Package
        /// children, so these render as a single self-closing line holding only their name or
        /// scheme.
        /// </summary>
        private class Action : AndroidManifestElement
        {
            public override StringBuilder GetString()
            {
                OutStr.AppendLine("<action" + name + GetElementFinalChar());
                return OutStr;
            }
        }

        /// <summary>
        /// A leaf like Action, carrying only android:name.
        /// </summary>
        private class Category : AndroidManifestElement
        {
            public override StringBuilder GetString()
            {
                OutStr.AppendLine("<category" + name + GetElementFinalChar());
                return OutStr;
            }
        }

        /// <summary>
        /// A leaf that renders only the scheme attribute.
        /// </summary>
        private class Data : AndroidManifestElement
        {
            public override StringBuilder GetString()
            {
                OutStr.AppendLine("<data" + scheme + GetElementFinalChar());
                return OutStr;
            }
        }

        /// <summary>
        /// A leaf naming a package inside the queries block.
        /// </summary>
        private class Package : AndroidManifestElement
        {
            public override StringBuilder GetString()
            {
                OutStr.AppendLine("<package" + name + GetElementFinalChar());
                return OutStr;
            }
        }

        /// <summary>
        /// Same nesting rule as IntentFilter, but with no attributes: the opening line is indented
        /// by the parent, and the closing tag by this element's own indent.
        /// </summary>
        private class Intent : AndroidManifestElement
        {
            public override StringBuilder GetString()
            {
                OutStr.AppendLine("<intent" + GetElementFinalChar());
                if (PopulateElements())
                {
                    OutStr.AppendLine(indent + "</intent>");
                }
                return OutStr;
            }
        }

        /// <summary>
        /// A wrapper with no tag of its own that renders only its children;
        /// WriteQueriesChildElementsStr uses it for the queries placeholder. With no children it
        /// renders nothing, and the placeholder is replaced by an empty string.
        /// </summary>
        private class QueriesChildElements : AndroidManifestElement
        {
            public override StringBuilder GetString()
            {
                PopulateElements();
                return OutStr;
            }
        }

        /// <summary>
        /// Receiver, Service, Activity and MetaData prefix their own indent on the opening line.
        /// The builders write them at top level with an 8-space indent, or as children whose own
        /// indent is empty.
        /// </summary>
        private class Receiver : AndroidManifestElement
        {
            public override StringBuilder GetString()
            {
                // This concatenation fixes the attribute order in the tag; the order in which a
                // builder assigns properties does not matter.
                OutStr.AppendLine(indent + "<receiver" + enabled + exported + icon + label + name + permission + process + GetElementFinalChar());
                if (PopulateElements())
                {
                    OutStr.AppendLine(indent + "</receiver>");
                }
                return OutStr;
            }
        }

        /// <summary>
        /// Renders &lt;service&gt; with nested intent filters or meta-data when children were
        /// added, and as a self-closing tag otherwise.
        /// </summary>
        private class Service : AndroidManifestElement
        {
            public override StringBuilder GetString()
            {
                // Unset attributes drop out, so a service with only name and exported renders as
                // `<service android:name="…" android:exported="false" />`.
                OutStr.AppendLine(indent + "<service" + name + directBootAware + enabled + exported + icon + isolatedProcess + label + permission + process + GetElementFinalChar());
                if (PopulateElements())
                {
                    OutStr.AppendLine(indent + "</service>");
                }
                return OutStr;
            }
        }

        /// <summary>
        /// An activity element that adds excludeFromRecents, an attribute only this type renders.
        /// </summary>
        private class Activity : AndroidManifestElement
        {
            private string _excludeFromRecents;
            /// <summary>
            /// Same wrap-on-read pattern as the base attributes.
            /// </summary>
            public string excludeFromRecents
            {
                get
                {
                    if (!string.IsNullOrEmpty(_excludeFromRecents))
                    {
                        _excludeFromRecents = " android:excludeFromRecents=\"" + _excludeFromRecents + "\"";
                    }
                    return _excludeFromRecents;
                }
                set
                { _excludeFromRecents = value; }
            }

            public override StringBuilder GetString()
            {
                // Attribute order: name, excludeFromRecents, configChanges, exported, theme.
                OutStr.AppendLine(indent + "<activity" + name + excludeFromRecents + configChanges + exported + theme + GetElementFinalChar());
                if (PopulateElements())
                {
                    OutStr.AppendLine(indent + "</activity>");
                }
                return OutStr;
            }
        }

        /// <summary>
        /// Meta-data entry. It is used at top level inside the application block, and as a child of
        /// a Service.
        /// </summary>
        private class MetaData : AndroidManifestElement
        {
            public override StringBuilder GetString()
            {
                // Emits value and resource side by side. The shown callers set one or the other,
                // so only one of them appears.
                OutStr.AppendLine(indent + "<meta-data" + name + value + getResourceAttribute() + GetElementFinalChar());
                if (PopulateElements())
                {
                    OutStr.AppendLine(indent + "</meta-data>");
                }
                return OutStr;
            }
        }

        /// <summary>
        /// Renders a self-closing &lt;uses-library&gt; with name and required.
        /// </summary>
        private class UsesLibrary : AndroidManifestElement
        {
            public override StringBuilder GetString()
            {
                OutStr.AppendLine(indent + "<uses-library" + name + required + GetElementFinalChar());
                return OutStr;
            }
        }
        #endregion

        /// <summary>
        /// Backing fields for the permission switches below. Each starts false, so a permission is
        /// written only when its task parameter is set to true.
        /// </summary>
        private bool accept_handover = false;

        private bool access_coarse_location = false;

        private bool access_fine_location = false;

        private bool access_network_state = false;

        private bool access_notification_policy = false;

        private bool access_location_extra_commands = false;

        private bool access_mock_location = false;

        private bool access_wifi_state = false;

        private bool add_voicemail = false;

        private bool answer_phone_calls = false;

        private bool authenticate_accounts = false;

        private bool battery_stats = false;

        private bool bind_accessibility_service = false;

        private bool bind_autofill_service = false;

        private bool bind_carrier_messaging_service = false;

        private bool bind_carrier_services = false;

        private bool bind_chooser_target_service = false;

        private bool bind_condition_provider_service = false;

        private bool bind_device_admin = false;

        private bool bind_dream_service = false;

        private bool bind_incall_service = false;

        private bool bind_input_method = false;

        private bool bind_midi_device_service = false;

        private bool bind_nfc_service = false;

        private bool bind_notification_listener_service = false;

        private bool bind_print_service = false;

        private bool bind_quick_settings_tile = false;

        private bool bind_screening_service = false;

        private bool bind_telecom_connection_service = false;

        private bool bind_tv_input = false;

        private bool bind_visual_voicemail_service = false;

        private bool bind_voice_interaction = false;

        private bool bind_vpn_service = false;

        private bool bind_vr_listener_service = false;

        private bool bind_remoteviews = false;

        private bool bind_text_service = false;

        private bool bind_wallpaper = false;

        private bool biometric_auth = false;

        private bool bluetooth = false;

        private bool bluetooth_admin = false;

        private bool body_sensors = false;

        private bool broadcast_sticky = false;

        private bool call_phone = false;

        private bool camera = false;

        private bool change_configuration = false;

        private bool change_network_state = false;

        private bool change_wifi_state = false;

        private bool change_wifi_multicast_state = false;

        private bool clear_app_cache = false;

        private bool disable_keyguard = false;

        private bool expand_status_bar = false;

        private bool flashlight = false;

        private bool foreground_service = false;

        private bool get_accounts = false;

        private bool get_package_size = false;

        private bool get_tasks = false;

        private bool global_search = false;

        private bool install_shortcut = false;

        private bool instant_app_foreground_service = false;

        private bool internet = false;

        private bool kill_background_processes = false;

        private bool manage_accounts = false;

        private bool manage_documents = false;

        private bool manage_own_calls = false;

        private bool modify_audio_settings = false;

        private bool nfc = false;

        private bool nfc_transaction_event = false;

        private bool package_usage_stats = false;

        private bool process_outgoing_calls = false;

        private bool read_calendar = false;

        private bool read_call_log = false;

        private bool read_contacts = false;

        private bool read_external_storage = false;

        private bool read_history_bookmarks = false;

        private bool read_phone_state = false;

        private bool read_phone_numbers = false;

        private bool read_profile = false;

        private bool read_sms = false;

        private bool read_social_stream = false;

        private bool read_sync_settings = false;

        private bool read_sync_stats = false;

        private bool read_user_dictionary = false;

        private bool read_voicemail = false;

        private bool receive_boot_completed = false;

        private bool receive_mms = false;

        private bool receive_sms = false;

        private bool receive_wap_push = false;

        private bool receive_push_notifications = false;

        private bool record_audio = false;

        private bool reorder_tasks = false;

        private bool request_companion_run_in_background = false;

        private bool request_companion_use_data_in_background = false;

        private bool request_delete_packages = false;

        private bool request_ignore_battery_optimizations = false;

        private bool request_install_packages = false;

        private bool secure_file_sharing = false;

        private bool send_sms = false;

        private bool set_alarm = false;

        private bool set_time_zone = false;

        private bool set_wallpaper = false;

        private bool set_wallpaper_hints = false;

        private bool subscribed_feeds_read = false;

        private bool subscribed_feeds_write = false;

        private bool system_alert_window = false;

        private bool transmit_ir = false;

        private bool uninstall_shortcut = false;

        private bool use_biometric = false;

        private bool use_fingerprint = false;

        private bool use_credentials = false;

        private bool use_sip = false;

        private bool vending_Billing = false;

        private bool vibrate = false;

        private bool wake_lock = false;

        private bool write_calendar = false;

        private bool write_call_log = false;

        private bool write_contacts = false;

        private bool write_external_storage = false;

        private bool write_history_bookmarks = false;

        private bool write_profile = false;

        private bool write_settings = false;

        private bool write_sms = false;

        private bool write_social_stream = false;

        private bool write_sync_settings = false;

        private bool write_user_dictionary = false;

        private bool write_voicemail = false;

        /// <summary>
        /// Backs isDebugBuildType, which becomes the lowercase %debuggable% value in the manifest.
        /// </summary>
        private bool isdebugBuildType = false;
        /// <summary>
        /// Each public Boolean here is a task parameter. Together with its matching call in
        /// WriteUserPermissionsStr, it turns on one uses-permission entry.
        /// </summary>
        public bool Accept_handover
        {
            get { return accept_handover; }
            set { accept_handover = value; }
        }
        /// <summary>
        /// Auto-properties play the same role as the field-backed ones and also default to false.
        /// </summary>
        public bool Access_blobs_across_users { get; set; } = false;

        public bool Access_background_location { get; set; } = false;
        public bool Access_coarse_location
        {
            get { return access_coarse_location; }
            set { access_coarse_location = value; }
        }
        public bool Access_fine_location
        {
            get { return access_fine_location; }
            set { access_fine_location = value; }
        }

        public bool Access_network_state
        {
            get { return access_network_state; }
            set { access_network_state = value; }
        }

        public bool Access_location_extra_commands
        {
            get { return access_location_extra_commands; }
            set { access_location_extra_commands = value; }
        }

        public bool Access_media_location { get; set; } = false;

        public bool Access_mock_location
        {
            get { return access_mock_location; }
            set { access_mock_location = value; }
        }

        public bool Access_notification_policy
        {
            get { return access_notification_policy; }
            set { access_notification_policy = value; }
        }
        public bool Access_wifi_state
        {
            get { return access_wifi_state; }
            set { access_wifi_state = value; }
        }

        public bool Activity_recognition { get; set; } = false;

        private bool admob = false;

        /// <summary>
        /// AdMob adds the ads activity and service, the gms version meta-data and two queries
        /// intents. It also adds INTERNET and ACCESS_NETWORK_STATE when they were not already
        /// requested.
        /// </summary>
        public bool AdMob
        {
            get
            {
                return admob;
            }
            set { admob = value; }
        }
        public bool Add_voicemail
        {
            get { return add_voicemail; }
            set { add_voicemail = value; }
        }
        public bool Answer_phone_calls
        {
            get { return answer_phone_calls; }
            set { answer_phone_calls = value; }
        }

        public bool Authenticate_accounts
        {
            get { return authenticate_accounts; }
            set { authenticate_accounts = value; }
        }

        public bool Battery_stats
        {
            get { return battery_stats; }
            set { battery_stats = value; }
        }

        public bool Bind_accessibility_service
        {
            get { return bind_accessibility_service; }
            set { bind_accessibility_service = value; }
        }

        public bool Bind_autofill_service
        {
            get { return bind_autofill_service; }
            set { bind_autofill_service = value; }
        }

        public bool Bind_carrier_messaging_service
        {
            get { return bind_carrier_messaging_service; }
            set { bind_carrier_messaging_service = value; }
        }

        public bool Bind_carrier_services
        {
            get { return bind_carrier_services; }
            set { bind_carrier_services = value; }
        }

        public bool Bind_chooser_target_service
        {
            get { return bind_chooser_target_service; }
            set { bind_chooser_target_service = value; }
        }

        public bool Bind_condition_provider_service
        {
            get { return bind_condition_provider_service; }
            set { bind_condition_provider_service = value; }
        }

        public bool Bind_device_admin
        {
            get { return bind_device_admin; }
            set { bind_device_admin = value; }
        }

        public bool Bind_dream_service
        {
            get { return bind_dream_service; }
            set { bind_dream_service = value; }
        }

        public bool Bind_incall_service
        {
            get { return bind_incall_service; }
            set { bind_incall_service = value; }
        }

        public bool Bind_input_method
        {
            get { return bind_input_method; }
            set { bind_input_method = value; }
        }

        public bool Bind_midi_device_service
        {
            get { return bind_midi_device_service; }
            set { bind_midi_device_service = value; }
        }

        public bool Bind_nfc_service
        {
            get { return bind_nfc_service; }
            set { bind_nfc_service = value; }
        }

        public bool Bind_notification_listener_service
        {
            get { return bind_notification_listener_service; }
            set { bind_notification_listener_service = value; }
        }

        public bool Bind_print_service
        {
            get { return bind_print_service; }
            set { bind_print_service = value; }
        }

        public bool Bind_quick_settings_tile
        {
            get { return bind_quick_settings_tile; }
            set { bind_quick_settings_tile = value; }
        }

        public bool Bind_screening_service
        {
            get { return bind_screening_service; }
            set { bind_screening_service = value; }
        }

        public bool Bind_vpn_service
        {
            get { return bind_vpn_service; }
            set { bind_vpn_service = value; }
        }
        public bool Bind_remoteviews
        {
            get { return bind_remoteviews; }
            set { bind_remoteviews = value; }
        }

        public bool Bind_telecom_connection_service
        {
            get { return bind_telecom_connection_service; }
            set { bind_telecom_connection_service = value; }
        }

        public bool Bind_text_service
        {
            get { return bind_text_service; }
            set { bind_text_service = value; }
        }

        public bool Bind_tv_input
        {
            get { return bind_tv_input; }
            set { bind_tv_input = value; }
        }

        public bool Bind_visual_voicemail_service
        {
            get { return bind_visual_voicemail_service; }
            set { bind_visual_voicemail_service = value; }
        }

        public bool Bind_voice_interaction
        {
            get { return bind_voice_interaction; }
            set { bind_voice_interaction = value; }
        }

        public bool Bind_vr_listener_service
        {
            get { return bind_vr_listener_service; }
            set { bind_vr_listener_service = value; }
        }

        public bool Bind_wallpaper
        {
            get { return bind_wallpaper; }
            set { bind_wallpaper = value; }
        }

        /// <summary>
        /// Adds only the biometric fragment activity; it writes no permission by itself.
        /// </summary>
        public bool BiometricAuth
        {
            get { return biometric_auth; }
            set { biometric_auth = value; }
        }
        public bool Bluetooth
        {
            get { return bluetooth; }
            set { bluetooth = value; }
        }

        public bool Bluetooth_admin
        {
            get { return bluetooth_admin; }
            set { bluetooth_admin = value; }
        }
        public bool Bluetooth_advertise { get; set; } = false;

        public bool Bluetooth_connect { get; set; } = false;

        public bool Bluetooth_scan { get; set; } = false;
        public bool Body_sensors
        {
            get { return body_sensors; }
            set { body_sensors = value; }
        }
        public bool Broadcast_sticky
        {
            get { return broadcast_sticky; }
            set { broadcast_sticky = value; }
        }

        public bool Call_companion_app { get; set; } = false;

        public bool Call_phone
        {
            get { return call_phone; }
            set { call_phone = value; }
        }

        public bool Camera
        {
            get { return camera; }
            set { camera = value; }
        }

        public bool Change_configuration
        {
            get { return change_configuration; }
            set { change_configuration = value; }
        }

        public bool Change_network_state
        {
            get { return change_network_state; }
            set { change_network_state = value; }
        }

        public bool Change_wifi_state
        {
            get { return change_wifi_state; }
            set { change_wifi_state = value; }
        }

        public bool Change_wifi_multicast_state
        {
            get { return change_wifi_multicast_state; }
            set { change_wifi_multicast_state = value; }
        }

        public bool Clear_app_cache
        {
            get { return clear_app_cache; }
            set { clear_app_cache = value; }
        }

        public bool Disable_keyguard
        {
            get { return disable_keyguard; }
            set { disable_keyguard = value; }
        }

        public bool Expand_status_bar
        {
            get { return expand_status_bar; }
            set { expand_status_bar = value; }
        }

        public bool Flashlight
        {
            get { return flashlight; }
            set { flashlight = value; }
        }

        public bool Foreground_service
        {
            get { return foreground_service; }
            set { foreground_service = value; }
        }

        public bool Get_accounts
        {
            get { return get_accounts; }
            set { get_accounts = value; }
        }

        public bool Get_package_size
        {
            get { return get_package_size; }
            set { get_package_size = value; }
        }

        public bool Get_tasks
        {
            get { return get_tasks; }
            set { get_tasks = value; }
        }

        public bool Global_search
        {
            get { return global_search; }
            set { global_search = value; }
        }
        public bool Hide_overlay_windows { get; set; } = false;
        public bool High_sampling_rate_sensors { get; set; } = false;

        private bool inapppurchase = false;

        /// <summary>
        /// Adds the billing proxy activity and the billing client version meta-data. The
        /// com.android.vending.BILLING permission is controlled by Vending_Billing instead.
        /// </summary>
        public bool InAppPurchase
        {
            get { return inapppurchase; }
            set { inapppurchase = value; }
        }
        public bool Install_shortcut
        {
            get { return install_shortcut; }
            set { install_shortcut = value; }
        }

        public bool Instant_app_foreground_service
        {
            get { return instant_app_foreground_service; }
            set { instant_app_foreground_service = value; }
        }
        public bool Interact_across_profiles { get; set; } = false;

        /// <summary>
        /// The AdMob, Maps and push-notification permission helpers also set Internet to true after
        /// writing INTERNET, so that none of them writes it a second time.
        /// </summary>
        public bool Internet
        {
            get { return internet; }
            set { internet = value; }
        }

        public bool Kill_background_processes
        {
            get { return kill_background_processes; }
            set { kill_background_processes = value; }
        }

        private bool maps = false;

        /// <summary>
        /// Maps adds the geo API key meta-data from the apiKey setting, the gms version meta-data,
        /// the legacy HTTP library, a maps package query, and the network permissions.
        /// </summary>
        public bool Maps
        {
            get { return maps; }
            set { maps = value; }
        }

        public bool Manage_accounts
        {
            get { return manage_accounts; }
            set { manage_accounts = value; }
        }

        public bool Manage_documents
        {
            get { return manage_documents; }
            set { manage_documents = value; }
        }
        public bool Manage_external_storage { get; set; } = false;
        public bool Manage_media { get; set; } = false;
        public bool Manage_ongoing_calls { get; set; } = false;
        public bool Manage_own_calls
        {
            get { return manage_own_calls; }
            set { manage_own_calls = value; }
        }

        public bool Modify_audio_settings
        {
            get { return modify_audio_settings; }
            set { modify_audio_settings = value; }
        }

        public bool Nfc
        {
            get { return nfc; }
            set { nfc = value; }
        }

        public bool Nfc_preferred_payment_info { get; set; } = false;

        public bool Nfc_transaction_event
        {
            get { return nfc_transaction_event; }
            set { nfc_transaction_event = value; }
        }

        public bool Package_usage_stats
        {
            get { return package_usage_stats; }
            set { package_usage_stats = value; }
        }

        public bool Process_outgoing_calls
        {
            get { return process_outgoing_calls; }
            set { process_outgoing_calls = value; }
        }

        public bool Query_all_packages { get; set; } = false;
        public bool Read_calendar
        {
            get { return read_calendar; }
            set { read_calendar = value; }
        }

        public bool Read_call_log
        {
            get { return read_call_log; }
            set { read_call_log = value; }
        }

        public bool Read_contacts
        {
            get { return read_contacts; }
            set { read_contacts = value; }
        }

        public bool Read_external_storage
        {
            get { return read_external_storage; }
            set { read_external_storage = value; }
        }

        public bool Read_history_bookmarks
        {
            get { return read_history_bookmarks; }
            set { read_history_bookmarks = value; }
        }

        public bool Read_phone_numbers
        {
            get { return read_phone_numbers; }
            set { read_phone_numbers = value; }
        }

        public bool Read_phone_state
        {
            get { return read_phone_state; }
            set { read_phone_state = value; }
        }

        public bool Read_precise_phone_state { get; set; } = false;

        public bool Read_profile
        {
            get { return read_profile; }
            set { read_profile = value; }
        }

        public bool Read_sms
        {
            get { return read_sms; }
            set { read_sms = value; }
        }

        public bool Read_social_stream
        {
            get { return read_social_stream; }
            set { read_social_stream = value; }
        }

        public bool Read_sync_settings
        {
            get { return read_sync_settings; }
            set { read_sync_settings = value; }
        }

        public bool Read_sync_stats
        {
            get { return read_sync_stats; }
            set { read_sync_stats = value; }
        }

        public bool Read_user_dictionary
        {
            get { return read_user_dictionary; }
            set { read_user_dictionary = value; }
        }

        public bool Read_voicemail
        {
            get { return read_voicemail; }
            set { read_voicemail = value; }
        }

        public bool Receive_boot_completed
        {
            get { return receive_boot_completed; }
            set { receive_boot_completed = value; }
        }

        public bool Receive_mms
        {
            get { return receive_mms; }
            set { receive_mms = value; }
        }

        public bool Receive_sms
        {
            get { return receive_sms; }
            set { receive_sms = value; }
        }

        public bool Receive_wap_push
        {
            get { return receive_wap_push; }
            set { receive_wap_push = value; }
        }

        /// <summary>
        /// Drives the largest block of output: the Firebase messaging services and receivers, the
        /// init provider, the notification meta-data, the strings.xml entries, and the INTERNET,
        /// ACCESS_NETWORK_STATE, WAKE_LOCK and c2dm RECEIVE permissions.
        /// </summary>
        public bool Receive_push_notifications
        {
            get { return receive_push_notifications; }
            set { receive_push_notifications = value; }
        }

        public bool Record_audio
        {
            get { return record_audio; }
            set { record_audio = value; }
        }

        public bool Reorder_tasks
        {
            get { return reorder_tasks; }
            set { reorder_tasks = value; }
        }

        public bool Request_companion_profile_watch { get; set; } = false;

        public bool Request_companion_run_in_background
        {
            get { return request_companion_run_in_background; }
            set { request_companion_run_in_background = value; }
        }
        public bool Request_companion_start_foreground_services_from_background { get; set; } = false;

        public bool Request_companion_use_data_in_background
        {
            get { return request_companion_use_data_in_background; }
            set { request_companion_use_data_in_background = value; }
        }

        public bool Request_delete_packages
        {
            get { return request_delete_packages; }
            set { request_delete_packages = value; }
        }

        public bool Request_ignore_battery_optimizations
        {
            get { return request_ignore_battery_optimizations; }
            set { request_ignore_battery_optimizations = value; }
        }

        public bool Request_install_packages
        {
            get { return request_install_packages; }
            set { request_install_packages = value; }
        }

        public bool Request_observe_companion_device_presence { get; set; } = false;

        public bool Request_password_complexity { get; set; } = false;

        public bool Schedule_exact_alarm { get; set; } = false;
        /// <summary>
        /// Controls both the FileProvider entry in the manifest and the provider_paths.xml file it
        /// refers to, so the two are produced under the same condition.
        /// </summary>
        public bool Secure_file_sharing
        {
            get { return secure_file_sharing; }
            set { secure_file_sharing = value; }
        }

        public bool Send_sms
        {
            get { return send_sms; }
            set { send_sms = value; }
        }

        public bool Set_alarm
        {
            get { return set_alarm; }
            set { set_alarm = value; }
        }

        public bool Set_time_zone
        {
            get { return set_time_zone; }
            set { set_time_zone = value; }
        }

        public bool Set_wallpaper
        {
            get { return set_wallpaper; }
            set { set_wallpaper = value; }
        }

        public bool Set_wallpaper_hints
        {
            get { return set_wallpaper_hints; }
            set { set_wallpaper_hints = value; }
        }

        public bool Subscribed_feeds_read
        {
            get { return subscribed_feeds_read; }
            set { subscribed_feeds_read = value; }
        }

        public bool Subscribed_feeds_write
        {
            get { return subscribed_feeds_write; }
            set { subscribed_feeds_write = value; }
        }

        public bool System_alert_window
        {
            get { return system_alert_window; }
            set { system_alert_window = value; }
        }

        public bool Transmit_ir
        {
            get { return transmit_ir; }
            set { transmit_ir = value; }
        }

        public bool Uninstall_shortcut
        {
            get { return uninstall_shortcut; }
            set { uninstall_shortcut = value; }
        }
        public bool Update_packages_without_user_action { get; set; } = false;

        public bool Use_biometric
        {
            get { return use_biometric; }
            set { use_biometric = value; }
        }

        public bool Use_credentials
        {
            get { return use_credentials; }
            set { use_credentials = value; }
        }

        public bool Use_fingerprint
        {
            get { return use_fingerprint; }
            set { use_fingerprint = value; }
        }
        public bool Use_full_screen_intent { get; set; } = false;

        public bool Use_icc_auth_with_device_identifier { get; set; } = false;

        public bool Use_sip
        {
            get { return use_sip; }
            set { use_sip = value; }
        }

        public bool Uwb_ranging { get; set; } = false;

        /// <summary>
        /// Written under its full name, not under android.permission., through
        /// writeSpecialUsesPermissionStr.
        /// </summary>
        public bool Vending_Billing
        {
            get { return vending_Billing; }
            set { vending_Billing = value; }
        }
        public bool Vibrate
        {
            get { return vibrate; }
            set { vibrate = value; }
        }

        /// <summary>
        /// Besides being a parameter, Wake_lock can be forced to true by WriteServicesStr for a job
        /// service found in a jar, and by the push-notification helper.
        /// </summary>
        public bool Wake_lock
        {
            get { return wake_lock; }
            set { wake_lock = value; }
        }

        public bool Write_calendar
        {
            get { return write_calendar; }
            set { write_calendar = value; }
        }

        public bool Write_call_log
        {
            get { return write_call_log; }
            set { write_call_log = value; }
        }

        public bool Write_contacts
        {
            get { return write_contacts; }
            set { write_contacts = value; }
        }

        public bool Write_external_storage
        {
            get { return write_external_storage; }
            set { write_external_storage = value; }
        }

        public bool Write_history_bookmarks
        {
            get { return write_history_bookmarks; }
            set { write_history_bookmarks = value; }
        }

        public bool Write_profile
        {
            get { return write_profile; }
            set { write_profile = value; }
        }

        public bool Write_settings
        {
            get { return write_settings; }
            set { write_settings = value; }
        }

        public bool Write_sms
        {
            get { return write_sms; }
            set { write_sms = value; }
        }

        public bool Write_social_stream
        {
            get { return write_social_stream; }
            set { write_social_stream = value; }
        }

        public bool Write_sync_settings
        {
            get { return write_sync_settings; }
            set { write_sync_settings = value; }
        }

        public bool Write_user_dictionary
        {
            get { return write_user_dictionary; }
            set { write_user_dictionary = value; }
        }

        public bool Write_voicemail
        {
            get { return write_voicemail; }
            set { write_voicemail = value; }
        }

        private string keysString;
        /// <summary>
        /// Semicolon-separated name=value pairs, such as "Package=com.example.app;versionCode=3".
        /// BuildKeys splits them and FindValue looks names up case-insensitively.
        /// </summary>
        public string KeysString
        {
            get { return keysString; }
            set { keysString = value; }
        }

        public bool isDebugBuildType
        {
            get { return isdebugBuildType; }
            set { isdebugBuildType = value; }
        }

        public string appDataDir;
        /// <summary>
        /// Joined directly to "AndroidManifest.xml" with no separator, so the value needs a
        /// trailing path separator.
        /// </summary>
        public string AppDataDir
        {
            get { return appDataDir; }
            set { appDataDir = value; }
        }
        public string Android_splashTileMode;
        /// <summary>
        /// Optional tileMode for the splash bitmap; when empty, genImageDefFile uses "disabled".
        /// </summary>
        public string Android_SplashTileMode
        {
            get { return Android_splashTileMode; }
            set { Android_splashTileMode = value; }
        }
        public string Android_splashGravity;
        /// <summary>
        /// Optional gravity for the splash bitmap; when empty, genImageDefFile uses "center".
        /// </summary>
        public string Android_SplashGravity
        {
            get { return Android_splashGravity; }
            set { Android_splashGravity = value; }
        }
        public bool IncludeAndroid_splash;
        public bool IncludeAndroid_Splash
        {
            get { return IncludeAndroid_splash; }
            set { IncludeAndroid_splash = value; }
        }
        public string Android_notificationAccentColor;
        /// <summary>
        /// Written into colors.xml as notification_accent_color. An empty value leaves that file
        /// with no color entry.
        /// </summary>
        public string Android_NotificationAccentColor
        {
            get { return Android_notificationAccentColor; }
            set { Android_notificationAccentColor = value; }
        }
        public bool IncludeAndroid_notificationAccentColor;
        /// <summary>
        /// Turns on colors.xml and, when push notifications are on, the default notification color
        /// meta-data that points at it.
        /// </summary>
        public bool IncludeAndroid_NotificationAccentColor
        {
            get { return IncludeAndroid_notificationAccentColor; }
            set { IncludeAndroid_notificationAccentColor = value; }
        }

        /// <summary>
        /// These four values become strings.xml entries when push notifications are on, each
        /// written only if it is non-empty.
        /// </summary>
        public string Android_ApiKey { get; set; }
        public string Android_ProjectId { get; set; }
        public string Android_AppId { get; set; }
        public string Android_GcmDefaultSenderId { get; set; }
        /// <summary>
        /// Written as the default notification channel meta-data when push notifications are on and
        /// the value is non-empty.
        /// </summary>
        public string Android_GcmDefaultNotificationChannelId { get; set; }

        private string jarFiles = null;
        /// <summary>
        /// Semicolon-separated jar paths that WriteServicesStr scans for service classes; null
        /// skips the scan.
        /// </summary>
        public string JarFiles
        {
            get { return jarFiles; }
            set { jarFiles = value; }
        }

        private ITaskItem outputfile;
        /// <summary>
        /// MSBuild stops with an error before Execute when OutputFile is not supplied. Its path is
        /// where the manifest goes, and its directory receives every other generated file.
        /// </summary>
        [Required]
        public ITaskItem OutputFile
        {
            get { return outputfile; }
            set { outputfile = value; }
        }

        private string projectName;
        /// <summary>
        /// Used as a regular-expression pattern when FindValue rewrites the Package value, and as
        /// the %libNameValue% fallback.
        /// </summary>
        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        private string projectDir;
        /// <summary>
        /// Directory that holds AndroidManifest.template.xml. The template is created there on the
        /// first run and reused afterwards.
        /// </summary>
        public string ProjectDir
        {
            get { return projectDir; }
            set { projectDir = value; }
        }
        private string sanitizedProjectName;
        /// <summary>
        /// When non-empty, replaces ProjectName inside the Package value and fills %libNameValue%.
        /// </summary>
        public string SanitizedProjectName
        {
            get { return sanitizedProjectName; }
            set { sanitizedProjectName = value; }
        }

        /// <summary>
        /// Runs the generators in sequence and returns true once they finish. An exception from
        /// file access propagates instead of producing false.
        /// </summary>
        public override bool Execute()
        {
            // Settings must be parsed first, because the manifest, style and provider generators
            // all read them through FindValue.
            BuildKeys();
            genManifestFile();
            // strings.xml is written on every run. With push notifications off it holds only an
            // empty resources element.
            genStringsFile();
            // The splash drawable and the two style files form a set: both styles use
            // splash_image_def as their window background.
            if (IncludeAndroid_Splash)
            {
                genImageDefFile();
                genStylesFile();
                genMaterialStylesFile();
            }
            // colors.xml and provider_paths.xml are written only under the same flags that make
            // the manifest refer to them.
            if (IncludeAndroid_NotificationAccentColor)
            {
                genColorsFile();
            }
            if (Secure_file_sharing)
            {
                genProviderPathsFile();
            }
            return true;
        }

        /// <summary>
        /// The split KeysString entries, or null when no settings were given; FindValue then
        /// returns an empty string for every name.
        /// </summary>
        private string[] keys;

        /// <summary>
        /// Re-splits on every Execute call, so keys always reflects the current KeysString.
        /// </summary>
        private void BuildKeys()
        {
            if (keysString != null)
            {
                keys = keysString.Split(';');
            }
            else
            {
                keys = null;
            }
        }

        /// <summary>
        /// Holds the most recent split of JarFiles; WriteServicesStr fills it.
        /// </summary>
        private string[] jarFileList = null;

        /// <summary>
        /// Returns the value of the first entry whose name matches case-insensitively, or an empty
        /// string when nothing matches. Only the text between the first and second '=' is kept, so
        /// "a=b=c" yields "b".
        /// </summary>
        private string FindValue(string value)
        {
            if (keys != null)
            {
                foreach (string s in keys)
                {
                    string[] fields = s.Split('=');
                    // The Package entry is adjusted before the name check, so a lookup of
                    // "Package" returns the rewritten form. Example: with ProjectName "My App" and
                    // SanitizedProjectName "My_App", the entry "Package=com.example.My App"
                    // returns "com.example.My_App".
                    if ((fields.Length > 1) && (string.Compare(fields[0], "Package", true) == 0))
                    {
                        if ((SanitizedProjectName != null) && !SanitizedProjectName.Equals(string.Empty))
                        {
                            // ProjectName is the regex pattern here, so characters such as '.' or
                            // '+' in it keep their regex meaning.
                            fields[1] = Regex.Replace(fields[1], projectName, sanitizedProjectName);
                        }
                    }
                    // Entries with no '=' have a single field and are passed over.
                    if ((fields.Length > 1) && (string.Compare(fields[0], value, true) == 0))
                    {
                        return fields[1];
                    }
                }
            }

            return "";
        }

        void writePermissionStr(System.Text.StringBuilder Str, bool Enabled, AndroidManifestElement PermissionValues)
        {
            if (Enabled)
            {
                Str.AppendLine("    <permission" + PermissionValues.description + PermissionValues.icon + PermissionValues.label + PermissionValues.name + PermissionValues.permissonGroup + PermissionValues.protectionLevel + " />");
            }
        }

        /// <summary>
        /// Writes one uses-permission line at a 4-space indent, prefixing "android.permission.".
        /// Example: "BLUETOOTH" with 30 gives `&lt;uses-permission
        /// android:name="android.permission.BLUETOOTH" android:maxSdkVersion="30" /&gt;`; without a
        /// limit the tag simply closes.
        /// </summary>
        void writeUsesPermissionStr(System.Text.StringBuilder Str, bool Enabled, string name, int? maxSdkVersion = null)
        {
            if (Enabled)
            {
                Str.AppendLine("    <uses-permission android:name=\"android.permission." + name + "\"" + (maxSdkVersion.HasValue ? " android:maxSdkVersion=\"" + maxSdkVersion + "\" />" : " />"));
            }
        }

        /// <summary>
        /// For permissions outside the android.permission. namespace: the name is written exactly
        /// as given.
        /// </summary>
        void writeSpecialUsesPermissionStr(System.Text.StringBuilder Str, bool Enabled, string name)
        {
            if (Enabled)
            {
                Str.AppendLine("    <uses-permission android:name=\"" + name + "\" />");
            }
        }

        /// <summary>
        /// Builds a top-level meta-data element at an 8-space indent. An empty value drops
        /// android:value, because the getter wraps only non-empty text.
        /// </summary>
        void writeApplicationMetaDataStr(System.Text.StringBuilder Str, string name, string value)
        {
            var MetaData = new MetaData();
            MetaData.name = name;
            MetaData.value = value;
            MetaData.indent = "        ";
            MetaData.AppendString(Str);
        }

        void writeApplicationMetaDataResourceStr(System.Text.StringBuilder Str, string name, string resource)
        {
            var MetaData = new MetaData();
            MetaData.name = name;
            MetaData.resource = resource;
            MetaData.indent = "        ";
            MetaData.AppendString(Str);
        }

        /// <summary>
        /// required is rendered as lowercase "true" or "false", since bool.ToString gives "True"
        /// and "False".
        /// </summary>
        void writeUsesLibraryStr(System.Text.StringBuilder Str, string name, bool required)
        {
            var MetaData = new UsesLibrary();
            MetaData.name = name;
            MetaData.required = required.ToString().ToLower();
            MetaData.indent = "        ";
            MetaData.AppendString(Str);
        }

        /// <summary>
        /// Builds the text for the &lt;%application-meta-data%&gt; placeholder. An empty builder
        /// removes the placeholder from the manifest.
        /// </summary>
        private StringBuilder WriteApplicationMetaDataStr()
        {
            StringBuilder Str = new StringBuilder();

            if (Maps)
            {
                // The key comes from the apiKey setting. When that key is missing, FindValue
                // returns "" and the element is written without android:value.
                writeApplicationMetaDataStr(Str, "com.google.android.geo.API_KEY", FindValue("apiKey"));
            }

            if ((Maps) || (AdMob))
            {
                // The combined condition means the version entry is written once even when both
                // Maps and AdMob are on.
                writeApplicationMetaDataStr(Str, "com.google.android.gms.version", "12451000");
            }

            if (Receive_push_notifications)
            {
                // Refers to the color that genColorsFile writes under the same
                // IncludeAndroid_NotificationAccentColor flag.
                if (IncludeAndroid_NotificationAccentColor)
                {
                    writeApplicationMetaDataResourceStr(Str, "com.google.firebase.messaging.default_notification_color", "@color/notification_accent_color");
                }

                if (!string.IsNullOrEmpty(Android_GcmDefaultNotificationChannelId))
                {
                    writeApplicationMetaDataStr(Str, "com.google.firebase.messaging.default_notification_channel_id", Android_GcmDefaultNotificationChannelId);
                }

                // The icon reference is written whenever push notifications are on, regardless of
                // the other settings.
                writeApplicationMetaDataResourceStr(Str, "com.google.firebase.messaging.default_notification_icon", "@drawable/ic_notification");
            }

            if (InAppPurchase)
            {
                writeApplicationMetaDataStr(Str, "com.google.android.play.billingclient.version", "4.0.0");
            }

            return Str;


        }

        /// <summary>
        /// Fills &lt;%uses-libraries%&gt;. Maps adds the legacy HTTP library, marked as not
        /// required.
        /// </summary>
        private StringBuilder WriteUsesLibraries()
        {
            StringBuilder Str = new StringBuilder();

            if (Maps)
            {
                writeUsesLibraryStr(Str, "org.apache.http.legacy", false);
            }
            return Str;

        }

        /// <summary>
        /// Fills &lt;%uses-permission%&gt;. Each call writes one line only when its flag is true,
        /// in the fixed order of this list.
        /// </summary>
        private StringBuilder WriteUserPermissionsStr()
        {
            StringBuilder Str = new StringBuilder();

            //################################# Permissions ##################################
            writeUsesPermissionStr(Str, Accept_handover, "ACCEPT_HANDOVER");
            writeUsesPermissionStr(Str, Access_blobs_across_users, "ACCESS_BLOBS_ACROSS_USERS");
            writeUsesPermissionStr(Str, Access_background_location, "ACCESS_BACKGROUND_LOCATION");
            writeUsesPermissionStr(Str, Access_coarse_location, "ACCESS_COARSE_LOCATION");
            writeUsesPermissionStr(Str, Access_fine_location, "ACCESS_FINE_LOCATION");
            writeUsesPermissionStr(Str, Access_media_location, "ACCESS_MEDIA_LOCATION");
            writeUsesPermissionStr(Str, Access_network_state, "ACCESS_NETWORK_STATE");
            writeUsesPermissionStr(Str, Access_location_extra_commands, "ACCESS_LOCATION_EXTRA_COMMANDS");
            writeUsesPermissionStr(Str, Access_mock_location, "ACCESS_MOCK_LOCATION");
            writeUsesPermissionStr(Str, Access_notification_policy, "ACCESS_NOTIFICATION_POLICY");
            writeUsesPermissionStr(Str, Access_wifi_state, "ACCESS_WIFI_STATE");
            writeUsesPermissionStr(Str, Activity_recognition, "ACTIVITY_RECOGNITION");
            writeUsesPermissionStr(Str, Add_voicemail, "ADD_VOICEMAIL");
            writeUsesPermissionStr(Str, Answer_phone_calls, "ANSWER_PHONE_CALLS");
            writeUsesPermissionStr(Str, Authenticate_accounts, "AUTHENTICATE_ACCOUNTS");
            writeUsesPermissionStr(Str, Battery_stats, "BATTERY_STATS");
            writeUsesPermissionStr(Str, Bind_accessibility_service, "BIND_ACCESSIBILITY_SERVICE");
            writeUsesPermissionStr(Str, Bind_autofill_service, "BIND_AUTOFILL_SERVICE");
            writeUsesPermissionStr(Str, Bind_carrier_messaging_service, "BIND_CARRIER_MESSAGING_SERVICE");
            writeUsesPermissionStr(Str, Bind_carrier_services, "BIND_CARRIER_SERVICES");
            writeUsesPermissionStr(Str, Bind_chooser_target_service, "BIND_CHOOSER_TARGET_SERVICE");
            writeUsesPermissionStr(Str, Bind_condition_provider_service, "BIND_CONDITION_PROVIDER_SERVICE");
            writeUsesPermissionStr(Str, Bind_device_admin, "BIND_DEVICE_ADMIN");
            writeUsesPermissionStr(Str, Bind_dream_service, "BIND_DREAM_SERVICE");
            writeUsesPermissionStr(Str, Bind_incall_service, "BIND_INCALL_SERVICE");
            writeUsesPermissionStr(Str, Bind_input_method, "BIND_INPUT_METHOD");
            writeUsesPermissionStr(Str, Bind_midi_device_service, "BIND_MIDI_DEVICE_SERVICE");
            writeUsesPermissionStr(Str, Bind_nfc_service, "BIND_NFC_SERVICE");
            writeUsesPermissionStr(Str, Bind_notification_listener_service, "BIND_NOTIFICATION_LISTENER_SERVICE");
            writeUsesPermissionStr(Str, Bind_print_service, "BIND_PRINT_SERVICE");
            writeUsesPermissionStr(Str, Bind_quick_settings_tile, "BIND_QUICK_SETTINGS_TILE");
            writeUsesPermissionStr(Str, Bind_remoteviews, "BIND_REMOTEVIEWS");
            writeUsesPermissionStr(Str, Bind_screening_service, "BIND_SCREENING_SERVICE");
            writeUsesPermissionStr(Str, Bind_telecom_connection_service, "BIND_TELECOM_CONNECTION_SERVICE");
            writeUsesPermissionStr(Str, Bind_text_service, "BIND_TEXT_SERVICE");
            writeUsesPermissionStr(Str, Bind_tv_input, "BIND_TV_INPUT");
            writeUsesPermissionStr(Str, Bind_visual_voicemail_service, "BIND_VISUAL_VOICEMAIL_SERVICE");
            writeUsesPermissionStr(Str, Bind_voice_interaction, "BIND_VOICE_INTERACTION");
            writeUsesPermissionStr(Str, Bind_vpn_service, "BIND_VPN_SERVICE");
            writeUsesPermissionStr(Str, Bind_vr_listener_service, "BIND_VR_LISTENER_SERVICE");
            writeUsesPermissionStr(Str, Bind_wallpaper, "BIND_WALLPAPER");
            // BLUETOOTH and BLUETOOTH_ADMIN carry maxSdkVersion 30, so they apply only up to that
            // API level. The BLUETOOTH_ADVERTISE, CONNECT and SCAN entries have no limit.
            writeUsesPermissionStr(Str, Bluetooth, "BLUETOOTH", 30);
            writeUsesPermissionStr(Str, Bluetooth_admin, "BLUETOOTH_ADMIN", 30);
            writeUsesPermissionStr(Str, Bluetooth_advertise, "BLUETOOTH_ADVERTISE");
            writeUsesPermissionStr(Str, Bluetooth_connect, "BLUETOOTH_CONNECT");
            writeUsesPermissionStr(Str, Bluetooth_scan, "BLUETOOTH_SCAN");
            writeUsesPermissionStr(Str, Body_sensors, "BODY_SENSORS");
            writeUsesPermissionStr(Str, Broadcast_sticky, "BROADCAST_STICKY");
            writeUsesPermissionStr(Str, Call_companion_app, "CALL_COMPANION_APP");
            writeUsesPermissionStr(Str, Call_phone, "CALL_PHONE");
            writeUsesPermissionStr(Str, Camera, "CAMERA");
            writeUsesPermissionStr(Str, Change_configuration, "CHANGE_CONFIGURATION");
            writeUsesPermissionStr(Str, Change_network_state, "CHANGE_NETWORK_STATE");
            writeUsesPermissionStr(Str, Change_wifi_state, "CHANGE_WIFI_STATE");
            writeUsesPermissionStr(Str, Change_wifi_multicast_state, "CHANGE_WIFI_MULTICAST_STATE");
            writeUsesPermissionStr(Str, Clear_app_cache, "CLEAR_APP_CACHE");
            writeUsesPermissionStr(Str, Disable_keyguard, "DISABLE_KEYGUARD");
            writeUsesPermissionStr(Str, Expand_status_bar, "EXPAND_STATUS_BAR");
            writeUsesPermissionStr(Str, Flashlight, "FLASHLIGHT");
            writeUsesPermissionStr(Str, Foreground_service, "FOREGROUND_SERVICE");
            writeUsesPermissionStr(Str, Get_accounts, "GET_ACCOUNTS");
            writeUsesPermissionStr(Str, Get_package_size, "GET_PACKAGE_SIZE");
            writeUsesPermissionStr(Str, Get_tasks, "GET_TASKS");
            writeUsesPermissionStr(Str, Global_search, "GLOBAL_SEARCH");
            writeUsesPermissionStr(Str, Hide_overlay_windows, "HIDE_OVERLAY_WINDOWS");
            writeUsesPermissionStr(Str, High_sampling_rate_sensors, "HIGH_SAMPLING_RATE_SENSORS");
            writeUsesPermissionStr(Str, Install_shortcut, "INSTALL_SHORTCUT");
            writeUsesPermissionStr(Str, Instant_app_foreground_service, "INSTANT_APP_FOREGROUND_SERVICE");
            writeUsesPermissionStr(Str, Interact_across_profiles, "INTERACT_ACROSS_PROFILES");
            writeUsesPermissionStr(Str, Internet, "INTERNET");
            writeUsesPermissionStr(Str, Kill_background_processes, "KILL_BACKGROUND_PROCESSES");
            writeUsesPermissionStr(Str, Manage_accounts, "MANAGE_ACCOUNTS");
            writeUsesPermissionStr(Str, Manage_documents, "MANAGE_DOCUMENTS");
            writeUsesPermissionStr(Str, Manage_external_storage, "MANAGE_EXTERNAL_STORAGE");
            writeUsesPermissionStr(Str, Manage_media, "MANAGE_MEDIA");
            writeUsesPermissionStr(Str, Manage_ongoing_calls, "MANAGE_ONGOING_CALLS");
            writeUsesPermissionStr(Str, Manage_own_calls, "MANAGE_OWN_CALLS");
            writeUsesPermissionStr(Str, Modify_audio_settings, "MODIFY_AUDIO_SETTINGS");
            writeUsesPermissionStr(Str, Nfc, "NFC");
            writeUsesPermissionStr(Str, Nfc_preferred_payment_info, "NFC_PREFERRED_PAYMENT_INFO");
            writeUsesPermissionStr(Str, Nfc_transaction_event, "NFC_TRANSACTION_EVENT");
            writeUsesPermissionStr(Str, Package_usage_stats, "PACKAGE_USAGE_STATS");
            writeUsesPermissionStr(Str, Process_outgoing_calls, "PROCESS_OUTGOING_CALLS");
            writeUsesPermissionStr(Str, Query_all_packages, "QUERY_ALL_PACKAGES");
            writeUsesPermissionStr(Str, Read_calendar, "READ_CALENDAR");
            writeUsesPermissionStr(Str, Read_call_log, "READ_CALL_LOG");
            writeUsesPermissionStr(Str, Read_contacts, "READ_CONTACTS");
            writeUsesPermissionStr(Str, Read_external_storage, "READ_EXTERNAL_STORAGE");
            writeUsesPermissionStr(Str, Read_history_bookmarks, "READ_HISTORY_BOOKMARKS");
            writeUsesPermissionStr(Str, Read_phone_numbers, "READ_PHONE_NUMBERS");
            writeUsesPermissionStr(Str, Read_phone_state, "READ_PHONE_STATE");
            writeUsesPermissionStr(Str, Read_precise_phone_state, "READ_PRECISE_PHONE_STATE");
            writeUsesPermissionStr(Str, Read_profile, "READ_PROFILE");
            writeUsesPermissionStr(Str, Read_sms, "READ_SMS");
            writeUsesPermissionStr(Str, Read_social_stream, "READ_SOCIAL_STREAM");
            writeUsesPermissionStr(Str, Read_sync_settings, "READ_SYNC_SETTINGS");
            writeUsesPermissionStr(Str, Read_sync_stats, "READ_SYNC_STATS");
            writeUsesPermissionStr(Str, Read_user_dictionary, "READ_USER_DICTIONARY");
            writeUsesPermissionStr(Str, Read_voicemail, "READ_VOICEMAIL");
            writeUsesPermissionStr(Str, Receive_boot_completed, "RECEIVE_BOOT_COMPLETED");
            writeUsesPermissionStr(Str, Receive_mms, "RECEIVE_MMS");
            writeUsesPermissionStr(Str, Receive_sms, "RECEIVE_SMS");
            writeUsesPermissionStr(Str, Receive_wap_push, "RECEIVE_WAP_PUSH");
            writeUsesPermissionStr(Str, Record_audio, "RECORD_AUDIO");
            writeUsesPermissionStr(Str, Reorder_tasks, "REORDER_TASKS");
            writeUsesPermissionStr(Str, Request_companion_profile_watch, "REQUEST_COMPANION_PROFILE_WATCH");
            writeUsesPermissionStr(Str, Request_companion_run_in_background, "REQUEST_COMPANION_RUN_IN_BACKGROUND");
            writeUsesPermissionStr(Str, Request_companion_start_foreground_services_from_background, "REQUEST_COMPANION_START_FOREGROUND_SERVICES_FROM_BACKGROUND");
            writeUsesPermissionStr(Str, Request_companion_use_data_in_background, "REQUEST_COMPANION_USE_DATA_IN_BACKGROUND");
            writeUsesPermissionStr(Str, Request_delete_packages, "REQUEST_DELETE_PACKAGES");
            writeUsesPermissionStr(Str, Request_ignore_battery_optimizations, "REQUEST_IGNORE_BATTERY_OPTIMIZATIONS");
            writeUsesPermissionStr(Str, Request_install_packages, "REQUEST_INSTALL_PACKAGES");
            writeUsesPermissionStr(Str, Request_observe_companion_device_presence, "REQUEST_OBSERVE_COMPANION_DEVICE_PRESENCE");
            writeUsesPermissionStr(Str, Request_password_complexity, "REQUEST_PASSWORD_COMPLEXITY");
            writeUsesPermissionStr(Str, Schedule_exact_alarm, "SCHEDULE_EXACT_ALARM");
            writeUsesPermissionStr(Str, Send_sms, "SEND_SMS");
            writeUsesPermissionStr(Str, Set_alarm, "SET_ALARM");
            writeUsesPermissionStr(Str, Set_time_zone, "SET_TIME_ZONE");
            writeUsesPermissionStr(Str, Set_wallpaper, "SET_WALLPAPER");
            writeUsesPermissionStr(Str, Set_wallpaper_hints, "SET_WALLPAPER_HINTS");
            writeUsesPermissionStr(Str, Subscribed_feeds_read, "SUBSCRIBED_FEEDS_READ");
            writeUsesPermissionStr(Str, Subscribed_feeds_write, "SUBSCRIBED_FEEDS_WRITE");
            writeUsesPermissionStr(Str, System_alert_window, "SYSTEM_ALERT_WINDOW");
            writeUsesPermissionStr(Str, Transmit_ir, "TRANSMIT_IR");
            writeUsesPermissionStr(Str, Uninstall_shortcut, "UNINSTALL_SHORTCUT");
            writeUsesPermissionStr(Str, Update_packages_without_user_action, "UPDATE_PACKAGES_WITHOUT_USER_ACTION");
            writeUsesPermissionStr(Str, Use_biometric, "USE_BIOMETRIC");
            writeUsesPermissionStr(Str, Use_credentials, "USE_CREDENTIALS");
            writeUsesPermissionStr(Str, Use_fingerprint, "USE_FINGERPRINT");
            writeUsesPermissionStr(Str, Use_full_screen_intent, "USE_FULL_SCREEN_INTENT");
            writeUsesPermissionStr(Str, Use_icc_auth_with_device_identifier, "USE_ICC_AUTH_WITH_DEVICE_IDENTIFIER");
            writeUsesPermissionStr(Str, Use_sip, "USE_SIP");
            writeUsesPermissionStr(Str, Uwb_ranging, "UWB_RANGING");
            // The billing permission uses the special writer, because its name is not under
            // android.permission.
            writeSpecialUsesPermissionStr(Str, Vending_Billing, "com.android.vending.BILLING");
            writeUsesPermissionStr(Str, Vibrate, "VIBRATE");
            writeUsesPermissionStr(Str, Wake_lock, "WAKE_LOCK");
            writeUsesPermissionStr(Str, Write_calendar, "WRITE_CALENDAR");
            writeUsesPermissionStr(Str, Write_call_log, "WRITE_CALL_LOG");
            writeUsesPermissionStr(Str, Write_contacts, "WRITE_CONTACTS");
            writeUsesPermissionStr(Str, Write_external_storage, "WRITE_EXTERNAL_STORAGE");
            writeUsesPermissionStr(Str, Write_history_bookmarks, "WRITE_HISTORY_BOOKMARKS");
            writeUsesPermissionStr(Str, Write_profile, "WRITE_PROFILE");
            writeUsesPermissionStr(Str, Write_settings, "WRITE_SETTINGS");
            writeUsesPermissionStr(Str, Write_sms, "WRITE_SMS");
            writeUsesPermissionStr(Str, Write_social_stream, "WRITE_SOCIAL_STREAM");
            writeUsesPermissionStr(Str, Write_sync_settings, "WRITE_SYNC_SETTINGS");
            writeUsesPermissionStr(Str, Write_user_dictionary, "WRITE_USER_DICTIONARY");
            writeUsesPermissionStr(Str, Write_voicemail, "WRITE_VOICEMAIL");
            //##################################################################################

            receivePushNotificationsPermission(Str, Receive_push_notifications);
            // These helpers run after the main list. By then the flags already reflect the lines
            // written above, so each helper adds only what is still missing. The push helper runs
            // first; when push is on, it leaves nothing for the AdMob and Maps helpers to add.
            AdMobServicePermision(Str, AdMob);
            MapsServicePermision(Str, Maps);

            return Str;
        }

        /// <summary>
        /// Fills &lt;%queries-child-elements%&gt; with package and intent queries. The wrapper's
        /// 4-space indent places each child at 8 spaces.
        /// </summary>
        private StringBuilder WriteQueriesChildElementsStr()
        {
            StringBuilder Str = new StringBuilder();

            var Elements = new QueriesChildElements();
            Elements.indent = "    ";
            if (Maps)
            {
                // With Maps on, declares the maps app package as a package query.
                var Package = new Package();
                Package.name = "com.google.android.apps.maps";
                Elements.AddElement(Package);
            }
            if (AdMob)
            {
                // The first AdMob intent queries browsable https VIEW handlers. Its Action,
                // Category and Data children are of different types, so blank lines separate them.
                var Intent = new Intent();
                Intent.indent = "        ";
                var Action = new Action();
                Action.name = "android.intent.action.VIEW";
                Intent.AddElement(Action);
                var Category = new Category();
                Category.name = "android.intent.category.BROWSABLE";
                Intent.AddElement(Category);
                var Data = new Data();
                Data.scheme = "https";
                Intent.AddElement(Data);
                Elements.AddElement(Intent);
                // A new Intent instance is needed because each element renders into its own
                // buffer. This one queries the custom tabs service action.
                Intent = new Intent();
                Intent.indent = "        ";
                Action = new Action();
                Action.name = "android.support.customtabs.action.CustomTabsService";
                Intent.AddElement(Action);
                Elements.AddElement(Intent);

            }
            // When neither Maps nor AdMob is on, the wrapper has no children and appends nothing.
            Elements.AppendString(Str);

            return Str;
        }

        /// <summary>
        /// Fills &lt;%receivers%&gt;. The notification alarm receiver is written on every run, and
        /// push notifications add two more receivers.
        /// </summary>
        private StringBuilder WriteReceiversStr()
        {
            StringBuilder Str = new StringBuilder();

            var Receiver = new Receiver();

            Receiver.name = "com.branetec.rtl.notifications.NotificationAlarm";
            Receiver.indent = "        ";
            Receiver.AppendString(Str);

            // The intent filter is built first so that it can be attached to the receiver that
            // follows.
            if (Receive_push_notifications)
            {
                var IntentFilter = new IntentFilter();
                IntentFilter.indent = "            ";
                var Action = new Action();
                Action.name = "com.google.android.c2dm.intent.RECEIVE";
                IntentFilter.AddElement(Action);

                // This receiver is exported and guarded by the c2dm SEND permission. Its filter,
                // rendered at 12 spaces, receives the c2dm RECEIVE action.
                Receiver = new Receiver();
                Receiver.name = "com.google.firebase.iid.FirebaseInstanceIdReceiver";
                Receiver.exported = "true";
                Receiver.permission = "com.google.android.c2dm.permission.SEND";
                Receiver.indent = "        ";
                Receiver.AddElement(IntentFilter);
                Receiver.AppendString(Str);

                // A receiver with no children and exported set to false, rendered as one
                // self-closing line.
                Receiver = new Receiver();
                Receiver.name = "com.google.android.datatransport.runtime.scheduling.jobscheduling.AlarmManagerSchedulerBroadcastReceiver";
                Receiver.exported = "false";
                Receiver.indent = "        ";
                Receiver.AppendString(Str);
            }

            return Str;
        }

        /// <summary>
        /// Fills &lt;%activity%&gt; with one activity per enabled integration, in the order ads,
        /// billing, biometric.
        /// </summary>
        private StringBuilder WriteActivitiesStr()
        {
            StringBuilder Str = new StringBuilder();

            if (AdMob)
            {
                // The ads activity declares the configuration changes it handles, is not exported,
                // and uses a translucent theme.
                Activity Activity = new Activity();
                Activity.name = "com.google.android.gms.ads.AdActivity";
                Activity.configChanges = "keyboard|keyboardHidden|orientation|screenLayout|uiMode|screenSize|smallestScreenSize";
                Activity.exported = "false";
                Activity.theme = "@android:style/Theme.Translucent";
                Activity.indent = "        ";
                Activity.AppendString(Str);
            }

            // The billing activity sets no exported value, so that attribute is left out of its
            // tag.
            if (InAppPurchase)
            {
                Activity Activity = new Activity();
                Activity.name = "com.android.billingclient.api.ProxyBillingActivity";
                Activity.configChanges = "keyboard|keyboardHidden|orientation|screenLayout|uiMode|screenSize|smallestScreenSize";
                Activity.theme = "@android:style/Theme.Translucent.NoTitleBar";
                Activity.indent = "        ";
                Activity.AppendString(Str);
            }

            // excludeFromRecents keeps the biometric prompt activity out of the recent-apps list.
            if (BiometricAuth)
            {
                Activity Activity = new Activity();
                Activity.name = "com.branetec.firemonkey.biometricauth.BiometricFragmentActivity";
                Activity.excludeFromRecents = "true";
                Activity.exported = "false";
                Activity.theme = "@android:style/Theme.Translucent.NoTitleBar";
                Activity.indent = "        ";
                Activity.AppendString(Str);
            }

            return Str;
        }

        /// <summary>
        /// Fills &lt;%provider%&gt; with provider blocks written as literal text rather than built
        /// from element objects.
        /// </summary>
        private StringBuilder WriteProviderStr()
        {
            StringBuilder Str = new StringBuilder();

            if (Secure_file_sharing)
            {
                Str.AppendLine("        <provider");
                Str.AppendLine("            android:name=\"androidx.core.content.FileProvider\"");
                // The authority is the Package setting plus ".fileprovider", for example
                // "com.example.app.fileprovider". The Package value has already been rewritten by
                // FindValue.
                Str.AppendLine("            android:authorities=\"" + FindValue("Package") + ".fileprovider\"");
                Str.AppendLine("            android:exported=\"false\"");
                Str.AppendLine("            android:grantUriPermissions=\"true\">");
                Str.AppendLine("            <meta-data");
                Str.AppendLine("                android:name=\"android.support.FILE_PROVIDER_PATHS\"");
                // Refers to the provider_paths.xml that genProviderPathsFile writes under the same
                // Secure_file_sharing flag.
                Str.AppendLine("                android:resource=\"@xml/provider_paths\" />");
                Str.AppendLine("        </provider>");
            }

            // The push init provider takes its authority from the package name in the same way,
            // with an initOrder of 100.
            if (Receive_push_notifications)
            {
                Str.AppendLine("        <provider");
                Str.AppendLine("            android:name=\"com.branetec.firebase.provider.FirebaseInitProvider\"");
                Str.AppendLine("            android:authorities=\"" + FindValue("Package") + ".firebaseinitprovider\"");
                Str.AppendLine("            android:directBootAware=\"true\"");
                Str.AppendLine("            android:exported=\"false\"");
                Str.AppendLine("            android:initOrder=\"100\">");
                Str.AppendLine("        </provider>");

            }

            return Str;
        }

        /// <summary>
        /// Reads the jar as text lines and scans them for class entries under
        /// com/branetec/services/. Helper classes are not services. LocalBinder marks the service
        /// as local, and JobIntentServiceIdentifier marks it as a job service. Any other match is
        /// taken as the service name. When several non-helper classes match, the last one seen
        /// wins. For example, "com/branetec/services/Foo.class" becomes
        /// "com.branetec.services.Foo". A jar with no match yields an empty name.
        /// </summary>
        public AndroidService GetAndroidService(string JarFile)
        {
            // The jar is read as text lines. Class entry names appear as plain bytes inside the
            // jar, which is enough for the regex to find them.
            StreamReader jarfilereader = new StreamReader(JarFile);
            string rec;
            // The class name may hold letters, digits, '$' and '-', so nested classes such as
            // Foo$LocalBinder also match.
            string regEx = @"com/branetec/services/([A-Za-z0-9$\-]+)\.class";
            string androidservice = "";
            bool localservice = false;
            bool jobservice = false;
            AndroidService Service = new AndroidService();

            // Peek returns -1 at the end of the stream, which ends the loop.
            while (jarfilereader.Peek() >= 0)
            {
                rec = jarfilereader.ReadLine();

                Regex r = new Regex(regEx, RegexOptions.IgnoreCase);
                MatchCollection m = r.Matches(rec);
                if (m.Count > 0)
                {
                    foreach (Match match in m)
                    {
                        // A match that contains none of the four helper markers is taken as the
                        // service class. Later matches overwrite earlier ones.
                        if ((!match.Value.Contains("ProxyInterface")) && (!match.Value.Contains("LocalBinder")) && (!match.Value.Contains("IncomingHandler")) && (!match.Value.Contains("JobIntentServiceIdentifier")))
                        {
                            androidservice = match.Value;
                        }
                        else
                        {
                            // ProxyInterface matches are ignored entirely; only LocalBinder and
                            // JobIntentServiceIdentifier set flags. These Contains checks are
                            // case-sensitive, even though the regex ignores case.
                            if (!match.Value.Contains("ProxyInterface"))
                            {
                                if (match.Value.Contains("LocalBinder"))
                                {
                                    localservice = true;
                                }
                                if (match.Value.Contains("JobIntentServiceIdentifier"))
                                {
                                    jobservice = true;
                                }
                            }
                        }
                    }
                }
            }

            jarfilereader.Close();

            // Strips ".class" and turns slashes into dots. If no class matched, the name stays
            // empty and WriteServicesStr skips the jar.
            Service.name = androidservice.Replace(".class", "").Replace("/", ".");
            Service.LocalService = localservice;
            Service.JobService = jobservice;

            return Service;
        }

        /// <summary>
        /// Fills &lt;%services%&gt; with services discovered in jars, followed by the ads and
        /// push-notification services.
        /// </summary>
        private StringBuilder WriteServicesStr()
        {
            StringBuilder Str = new StringBuilder();

            if (JarFiles != null)
            {
                // Each jar is scanned on its own and contributes at most one service.
                jarFileList = JarFiles.Split(';');
                foreach (string jarFile in jarFileList)
                {
                    AndroidService androidService = GetAndroidService(jarFile);
                    if (!string.IsNullOrEmpty(androidService.name))
                    {
                        Service JarService = new Service();
                        JarService.name = androidService.name;
                        // A service with a LocalBinder class gets exported "false"; any other gets
                        // "true".
                        JarService.exported = (!(androidService.LocalService)).ToString().ToLower();
                        if (androidService.JobService)
                        {
                            // Sets Wake_lock as a side effect. It reaches the permission list only
                            // because genManifestFile builds this block before the permission
                            // block.
                            Wake_lock = true;
                            JarService.permission = "android.permission.BIND_JOB_SERVICE";
                        }
                        JarService.AppendString(Str);
                    }
                }
            }

            // The ads service is declared enabled and not exported.
            if (AdMob)
            {
                Service Service = new Service();
                Service.name = "com.google.android.gms.ads.AdService";
                Service.enabled = "true";
                Service.exported = "false";
                Service.indent = "        ";
                Service.AppendString(Str);
            }

            // Two services listen for the same MESSAGING_EVENT action. The proxy messaging service
            // comes first, and its filter sets no priority.
            if (Receive_push_notifications)
            {
                var IntentFilter = new IntentFilter();
                IntentFilter.indent = "            ";
                var Action = new Action();
                Action.name = "com.google.firebase.MESSAGING_EVENT";
                IntentFilter.AddElement(Action);
                var Service = new Service();
                Service.name = "com.branetec.firebase.messaging.ProxyFirebaseMessagingService";
                Service.exported = "false";
                Service.indent = "        ";
                Service.AddElement(IntentFilter);
                Service.AppendString(Str);

                IntentFilter = new IntentFilter();
                // The priority of -500 ranks this filter below the proxy's filter for the same
                // action.
                IntentFilter.priority = "-500";
                IntentFilter.indent = "            ";
                Action = new Action();
                Action.name = "com.google.firebase.MESSAGING_EVENT";
                IntentFilter.AddElement(Action);
                Service = new Service();
                Service.name = "com.google.firebase.messaging.FirebaseMessagingService";
                Service.directBootAware = "true";
                Service.exported = "false";
                Service.indent = "        ";
                Service.AddElement(IntentFilter);
                Service.AppendString(Str);

                // The three registrar MetaData children are of the same type, so they render in a
                // row with no blank lines between them.
                Service = new Service();
                Service.name = "com.google.firebase.components.ComponentDiscoveryService";
                Service.directBootAware = "true";
                Service.exported = "false";
                Service.indent = "        ";
                var MetaData = new MetaData();
                MetaData.name = "com.google.firebase.components:com.google.firebase.messaging.FirebaseMessagingRegistrar";
                MetaData.value = "com.google.firebase.components.ComponentRegistrar";
                Service.AddElement(MetaData);
                MetaData = new MetaData();
                MetaData.name = "com.google.firebase.components:com.google.firebase.datatransport.TransportRegistrar";
                MetaData.value = "com.google.firebase.components.ComponentRegistrar";
                Service.AddElement(MetaData);
                MetaData = new MetaData();
                MetaData.name = "com.google.firebase.components:com.google.firebase.installations.FirebaseInstallationsRegistrar";
                MetaData.value = "com.google.firebase.components.ComponentRegistrar";
                Service.AddElement(MetaData);
                Service.AppendString(Str);

                // The transport backend discovery service carries one meta-data entry that maps
                // the cct backend factory.
                Service = new Service();
                Service.name = "com.google.android.datatransport.runtime.backends.TransportBackendDiscovery";
                Service.exported = "false";
                Service.indent = "        ";
                MetaData = new MetaData();
                MetaData.name = "backend:com.google.android.datatransport.cct.CctBackendFactory";
                MetaData.value = "cct";
                Service.AddElement(MetaData);
                Service.AppendString(Str);

                // The job scheduler service is protected by BIND_JOB_SERVICE and renders as a
                // self-closing tag.
                Service = new Service();
                Service.name = "com.google.android.datatransport.runtime.scheduling.jobscheduling.JobInfoSchedulerService";
                Service.exported = "false";
                Service.permission = "android.permission.BIND_JOB_SERVICE";
                Service.indent = "        ";
                Service.AppendString(Str);

            }

            return Str;
        }

        /// <summary>
        /// For ads, adds INTERNET and ACCESS_NETWORK_STATE unless they were already requested, then
        /// marks them as set so later helpers skip them.
        /// </summary>
        private void AdMobServicePermision(StringBuilder Str, bool Enable)
        {
            if (Enable)
            {
                if (!Internet)
                {
                    writeUsesPermissionStr(Str, Enable, "INTERNET");
                    Internet = true;
                }

                if (!Access_network_state)
                {
                    writeUsesPermissionStr(Str, Enable, "ACCESS_NETWORK_STATE");
                    Access_network_state = true;
                }
            }
        }

        /// <summary>
        /// Applies the same rule for Maps. When both ads and Maps are on, this helper finds both
        /// flags set and writes nothing.
        /// </summary>
        private void MapsServicePermision(StringBuilder Str, bool Enable)
        {
            if (Enable)
            {
                if (!Internet)
                {
                    writeUsesPermissionStr(Str, Enable, "INTERNET");
                    Internet = true;
                }

                if (!Access_network_state)
                {
                    writeUsesPermissionStr(Str, Enable, "ACCESS_NETWORK_STATE");
                    Access_network_state = true;
                }
            }
        }

        /// <summary>
        /// For push notifications, adds INTERNET, ACCESS_NETWORK_STATE and WAKE_LOCK only when they
        /// are not already on, setting each flag afterwards, and always adds the c2dm RECEIVE
        /// permission.
        /// </summary>
        private void receivePushNotificationsPermission(StringBuilder Str, bool Enable)
        {
            if (Enable)
            {
                if (!Internet)
                {
                    writeUsesPermissionStr(Str, Enable, "INTERNET");
                    Internet = true;
                }
                if (!Access_network_state)
                {
                    writeUsesPermissionStr(Str, Enable, "ACCESS_NETWORK_STATE");
                    Access_network_state = true;
                }

                // When a job service in a jar already forced Wake_lock on, the main list wrote
                // WAKE_LOCK, and this check avoids writing it again.
                if (!Wake_lock)
                {
                    writeUsesPermissionStr(Str, Enable, "WAKE_LOCK");
                    Wake_lock = true;
                }

                // Written under its full name, because it is not under android.permission.
                writeSpecialUsesPermissionStr(Str, Enable, "com.google.android.c2dm.permission.RECEIVE");

            }
        }

        /// <summary>
        /// Copies the template into ProjectDir when it is missing, fills every placeholder, and
        /// writes the result to OutputFile.
        /// </summary>
        private void genManifestFile()
        {
            string source = AppDataDir + "AndroidManifest.xml";
            string dest = ProjectDir + "\\AndroidManifest.template.xml";
            // An existing template is kept, so edits made to it survive later builds.
            if (!File.Exists(dest))
            {
                try
                {
                    File.Copy(source, dest);
                }
                catch (IOException ioEx)
                {
                    // On an IOException the failure is logged as a warning with the exception type
                    // and message, and Utils.StreamFileCopy is tried instead.
                    Log.LogWarning(string.Format(GlobalResources.GetString("strFileCopyFailer"), ioEx.GetType().Name, ioEx.Message));
                    Utils.StreamFileCopy(source, dest, false);
                }
            }

            {
                System.Text.StringBuilder Str = new System.Text.StringBuilder();

                // The template is read fresh on each run. An empty template skips the write,
                // leaving OutputFile as it was.
                Str.Append(File.ReadAllText(dest));

                if (Str.Length > 0)
                {
                    // StringBuilder.Replace swaps every occurrence, so a placeholder used more
                    // than once is filled everywhere.
                    Str.Replace("%package%", FindValue("Package"));
                    Str.Replace("%versionCode%", FindValue("versionCode"));
                    Str.Replace("%versionName%", FindValue("versionName"));
                    // The SDK levels are fixed here; they are not read from the settings.
                    Str.Replace("%minSdkVersion%", "23");
                    Str.Replace("%targetSdkVersion%", "32");
                    // Each builder runs while its argument is evaluated, even when its placeholder
                    // is absent from the template, so its side effects on flags still happen.
                    Str.Replace("<%provider%>", WriteProviderStr().ToString());
                    Str.Replace("<%application-meta-data%>", WriteApplicationMetaDataStr().ToString());
                    Str.Replace("<%uses-libraries%>", WriteUsesLibraries().ToString());
                    // Services must be built before permissions, because WriteServicesStr may set
                    // Wake_lock, and WriteUserPermissionsStr has to see that change.
                    Str.Replace("<%services%>", WriteServicesStr().ToString());
                    Str.Replace("<%uses-permission%>", WriteUserPermissionsStr().ToString());
                    Str.Replace("<%queries-child-elements%>", WriteQueriesChildElementsStr().ToString());
                    Str.Replace("<%receivers%>", WriteReceiversStr().ToString());
                    Str.Replace("<%activity%>", WriteActivitiesStr().ToString());
                    // A missing setting is replaced by an empty string, leaving an empty attribute
                    // value in the manifest.
                    Str.Replace("%persistent%", FindValue("persistent"));
                    Str.Replace("%restoreAnyVersion%", FindValue("restoreAnyVersion"));
                    Str.Replace("%label%", FindValue("label"));
                    // An empty or missing installLocation setting falls back to "preferExternal".
                    if (!string.IsNullOrEmpty(FindValue("installLocation")))
                    {
                        Str.Replace("%installLocation%", FindValue("installLocation"));
                    }
                    else
                    {
                        Str.Replace("%installLocation%", "preferExternal");
                    }

                    // With the splash screen on, the manifest uses AppTheme from the generated
                    // style files; otherwise it uses a platform theme.
                    if (IncludeAndroid_Splash)
                    {
                        Str.Replace("%theme%", "@style/AppTheme");
                    }
                    else
                    {
                        var StyleName = FindValue("theme");

                        // Only the exact text "No TitleBar" selects the fullscreen variant; any
                        // other value, or none, gives plain NoTitleBar.
                        if (StyleName == "No TitleBar")
                        {
                            Str.Replace("%theme%", "@android:style/Theme.NoTitleBar.Fullscreen");
                        }
                        else
                        {
                            Str.Replace("%theme%", "@android:style/Theme.NoTitleBar");
                        }
                    }

                    // A template without the placeholder gets android:hardwareAccelerated="true"
                    // inserted after every "<application", and a warning is logged.
                    if (Str.ToString().Contains("%hardwareAccelerated%"))
                    {
                        Str.Replace("%hardwareAccelerated%", FindValue("hardwareAccelerated"));
                    }
                    else
                    {
                        Str.Replace("<application", "<application android:hardwareAccelerated=\"true\"\n       ");
                        Log.LogWarning("android:hardwareAccelerated attribute not found. Please review AndroidManifest.template.xml");
                    }

                    // Gives "true" or "false", because bool.ToString is lowercased.
                    Str.Replace("%debuggable%", isDebugBuildType.ToString().ToLower());
                    Str.Replace("%largeHeap%", FindValue("largeHeap"));
                    Str.Replace("%icon%", "@drawable/ic_launcher");
                    Str.Replace("%activityLabel%", FindValue("label"));
                    // The sanitized name takes precedence; ProjectName is used when it is empty.
                    if (!string.IsNullOrEmpty(SanitizedProjectName))
                    {
                        Str.Replace("%libNameValue%", SanitizedProjectName);
                    }
                    else
                    {
                        Str.Replace("%libNameValue%", ProjectName);
                    }

                    // Overwrites OutputFile. The using block closes the writer even when writing
                    // fails.
                    using (StreamWriter sw = new StreamWriter(OutputFile.ItemSpec, false))
                    {
                        sw.Write(Str);
                    }
                }
            }
        }

        /// <summary>
        /// Writes splash_image_def.xml, the window background that both style files refer to: a
        /// black layer under the splash_image bitmap.
        /// </summary>
        private void genImageDefFile()
        {
            // Resource files go into OutputFile's directory, joined with a backslash.
            string DrawablePath = System.IO.Path.GetDirectoryName(OutputFile.ItemSpec) + "\\" + "splash_image_def.xml";

            StreamWriter fs = new StreamWriter(DrawablePath, false);
            // Line endings are set to "\n" before the first write, so the file does not use the
            // platform default.
            fs.NewLine = "\n";

            String tileMode;

            // Empty or null parameters fall back to fixed defaults, so the bitmap attributes are
            // never blank.
            if (!string.IsNullOrEmpty(Android_SplashTileMode))
            {
                tileMode = Android_SplashTileMode;
            }
            else
            {
                tileMode = "disabled";
            }

            String gravity;

            if (!string.IsNullOrEmpty(Android_SplashGravity))
            {
                gravity = Android_SplashGravity;
            } else
            {
                gravity = "center";
            }

            fs.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            fs.WriteLine("<layer-list xmlns:android=\"http://schemas.android.com/apk/res/android\" android:opacity=\"opaque\">");
            fs.WriteLine("<item android:drawable=\"@android:color/black\" />");
            fs.WriteLine("<item>");
            fs.WriteLine("<bitmap");
            fs.WriteLine("android:src=\"@drawable/splash_image\"");
            fs.WriteLine("android:antialias=\"true\"");
            fs.WriteLine("android:dither=\"true\"");
            fs.WriteLine("android:filter=\"true\"");
            fs.WriteLine("android:gravity=\"" + gravity + "\"");
            fs.WriteLine("android:tileMode=\"" + tileMode + "\"/>");
            fs.WriteLine("</item>");
            fs.WriteLine("</layer-list>");
            // The writer is closed explicitly, because it is not wrapped in a using block.
            fs.Close();
            fs = null;
        }

        /// <summary>
        /// Writes styles.xml with AppTheme, the theme the manifest names when the splash screen is
        /// on.
        /// </summary>
        private void genStylesFile()
        {
            var StyleName = FindValue("theme");
            // Uses the same "No TitleBar" test as genManifestFile, so both choose the fullscreen
            // parent together.
            string parent = (StyleName == "No TitleBar") ? "@android:style/Theme.NoTitleBar.Fullscreen" : "@android:style/Theme.NoTitleBar";

            string DrawablePath = System.IO.Path.GetDirectoryName(OutputFile.ItemSpec) + "\\" + "styles.xml";
            using (StreamWriter fs = new StreamWriter(DrawablePath, false))
            {
                fs.NewLine = "\n";

                fs.WriteLine("<resources xmlns:android=\"http://schemas.android.com/apk/res/android\">");
                fs.WriteLine("    <style name=\"AppTheme\" parent=\"" + parent + "\">");
                // Refers to the drawable that genImageDefFile writes in the same Execute branch.
                fs.WriteLine("        <item name=\"android:windowBackground\">@drawable/splash_image_def</item>");
                fs.WriteLine("        <item name=\"android:windowNoTitle\">true</item>");
                fs.WriteLine("    </style>");
                fs.WriteLine("</resources>");
            }
        }

        /// <summary>
        /// Writes the styles-v21.xml variant on a Material parent. It sets windowClipToOutline
        /// where styles.xml sets windowNoTitle.
        /// </summary>
        private void genMaterialStylesFile()
        {
            var StyleName = FindValue("theme");
            var parent = (StyleName == "No TitleBar") ? "@android:style/Theme.Material.Light.NoActionBar.Fullscreen" : "@android:style/Theme.Material.Light.NoActionBar";

            string DrawablePath = System.IO.Path.GetDirectoryName(OutputFile.ItemSpec) + "\\" + "styles-v21.xml";
            using (StreamWriter fs = new StreamWriter(DrawablePath, false))
            {
                fs.NewLine = "\n";

                fs.WriteLine("<resources xmlns:android=\"http://schemas.android.com/apk/res/android\">");
                fs.WriteLine("    <style name=\"AppTheme\" parent=\"" + parent + "\">");
                fs.WriteLine("        <item name=\"android:windowBackground\">@drawable/splash_image_def</item>");
                fs.WriteLine("        <item name=\"android:windowClipToOutline\">false</item>");
                fs.WriteLine("    </style>");
                fs.WriteLine("</resources>");
            }
        }

        /// <summary>
        /// Writes colors.xml, which the notification color meta-data refers to.
        /// </summary>
        private void genColorsFile()
        {
            string DrawablePath = System.IO.Path.GetDirectoryName(OutputFile.ItemSpec) + "\\" + "colors.xml";

            StreamWriter fs = new StreamWriter(DrawablePath, false);
            fs.NewLine = "\n";

            fs.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            fs.WriteLine("<resources xmlns:android=\"http://schemas.android.com/apk/res/android\">");
            // With an empty color, the file contains only the resources element.
            if (!string.IsNullOrEmpty(Android_NotificationAccentColor))
            {
                fs.WriteLine("    <color name=\"notification_accent_color\">" + Android_NotificationAccentColor + "</color>");
            }
            fs.WriteLine("</resources>"); ;
            fs.Close();
            fs = null;
        }

        /// <summary>
        /// Writes strings.xml, whose entries come only from the push-notification settings.
        /// </summary>
        private void genStringsFile()
        {
            string DrawablePath = System.IO.Path.GetDirectoryName(OutputFile.ItemSpec) + "\\" + "strings.xml";

            using (StreamWriter fs = new StreamWriter(DrawablePath, false))
            {
                fs.NewLine = "\n";

                fs.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                fs.WriteLine("<resources xmlns:android=\"http://schemas.android.com/apk/res/android\">");
                if (Receive_push_notifications)
                {
                    if (!string.IsNullOrEmpty(Android_ApiKey))
                    {
                        fs.WriteLine("    <string name=\"google_api_key\">" + Android_ApiKey + "</string>");
                    }

                    if (!string.IsNullOrEmpty(Android_ProjectId))
                    {
                        fs.WriteLine("    <string name=\"project_id\">" + Android_ProjectId + "</string>");
                    }

                    if (!string.IsNullOrEmpty(Android_AppId))
                    {
                        fs.WriteLine("    <string name=\"google_app_id\">" + Android_AppId + "</string>");
                    }

                    if (!string.IsNullOrEmpty(Android_GcmDefaultSenderId))
                    {
                        fs.WriteLine("    <string name=\"gcm_defaultSenderId\">" + Android_GcmDefaultSenderId + "</string>");
                    }

                    // The fallback channel label is written whenever push is on and is marked
                    // non-translatable.
                    fs.WriteLine("    <string name=\"fcm_fallback_notification_channel_label\" translatable=\"false\">Notification channel for Firebase</string>");
                }
                fs.WriteLine("</resources>");
            }
        }

        private void genProviderPathsFile()
        {
            string DrawablePath = System.IO.Path.GetDirectoryName(OutputFile.ItemSpec) + "\\" + "provider_paths.xml";

            StreamWriter fs = new StreamWriter(DrawablePath, false);
            fs.NewLine = "\n";

            fs.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            fs.WriteLine("<paths xmlns:android=\"http://schemas.android.com/apk/res/android\">");
            // Each entry exposes the root "." of its storage area under the given name.
            fs.WriteLine("    <files-path name=\"internal_private_files\" path=\".\" />");
            fs.WriteLine("    <cache-path name=\"internal_cache_files\" path=\".\" />");
            fs.WriteLine("    <external-path name=\"external_public_files\" path=\".\" />");
            fs.WriteLine("    <external-files-path name=\"external_private_files\" path=\".\" />");
            fs.WriteLine("    <external-cache-path name=\"external_cache_files\" path=\".\" />");
            fs.WriteLine("    <external-media-path name=\"external_media_files\" path=\".\" />");
            fs.WriteLine("</paths>");
            fs.Close();
            fs = null;
        }
    }
}
