/*
 * Holds the license key, which the static constructor loads once from an XML resource embedded in
 * any loaded assembly. The scan walks assemblies and their manifest resource names, deserializes
 * the first match into GCDTLicenses and keeps the trimmed text of its first entry. Failures are
 * swallowed, so a missing or broken resource simply leaves the key unset. In that case Key returns
 * a new random GUID string.
 */
using Microsoft.JSInterop;
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace C1.Blazor.Core
{
    /// <summary>
    /// Marker attribute for classes. It may appear several times on one class and is not inherited
    /// by subclasses.
    /// </summary>
    [AttributeUsageAttribute(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    internal sealed class C1LicensedControlAttribute : Attribute
    {

    }

    /// <summary>
    /// Contains static methods that implement the C1 Blazor Edition licensing mechanism.
    /// </summary>
    public static class LicenseManager
    {
        /// <summary>
        /// Status texts; the last one contains a {0} placeholder for a day count.
        /// </summary>
        internal static string[] msgs = new string[] {
                    "The C1 Xamarin Edition license key is invalid or missing. See https://www.grapecity.com/en/licensing/generate-app-key#xamarin for more information.",
                    "The C1 Xamarin Edition license key has expired. Please rebuild the app with a new key.",
                    "Your C1 Xamarin Edition trial has expired.",
                    "Your C1 Xamarin Editioni license is valid.",
                    "This app was built using an evaluation copy of C1 Xamarin Edition. You have {0} days remaining."
                };

        internal static string _validProductCodes = null;

        /// <summary>
        /// When the field is unset, the getter stores and returns ",SU", because appending to a
        /// null string yields just the appended text.
        /// </summary>
        internal static string ValidProductCodes
        {
            get
            {
                if (_validProductCodes == null)
                    _validProductCodes += ",SU";
                return _validProductCodes;
            }
            set
            {
                _validProductCodes = value;
            }
        }
        static string _key;

        /// <summary>
        /// The first resource whose name ends with the license file name wins, and both loops stop
        /// as soon as a key is found. An exception from one assembly skips only that assembly. A
        /// resource with zero entries lets the scan continue.
        /// </summary>
        static LicenseManager()
        {
            try {
                bool found = false;
                // iterate loaded assemblies
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
                    try {
                        // iterate embedded resources in the assembly
                        foreach (string name in a.GetManifestResourceNames()) {
                            // see if the resource is the license file
                            if (name.EndsWith("GCDTLicenses.xml", StringComparison.Ordinal)) {
                                var ser = new XmlSerializer(typeof(GCDTLicenses));
                                using (var stream = a.GetManifestResourceStream(name)) {
                                    var licenses = (ser.Deserialize(stream) as GCDTLicenses).LicenseList;
                                    if (licenses.Length > 0) {
                                        Key = licenses[0].Text.Trim();
                                        found = true;
                                    }
                                }
                            }
                            if (found)
                                break;
                        }
                    }catch (Exception)
                    {
                    }
                    if (found)
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        [XmlRoot("GCDTLicenses")]
        public class GCDTLicenses
        {
            /// <summary>
            /// Each GCDTLicense child element becomes one array item, with no wrapping element.
            /// </summary>
            [XmlElement("GCDTLicense")]
            public GCDTLicense[] LicenseList;
        }

        [XmlRoot(ElementName = "GCDTLicense")]
        public class GCDTLicense
        {
            [XmlAttribute(AttributeName = "Id")]
            public string Id { get; set; }

            [XmlText]
            public string Text { get; set; }
        }

        internal static string AppNameOverrride { get; set; }

        /// <summary>
        /// License key.
        /// </summary>
        public static string Key
        {
            // Null and empty keys both yield a fresh GUID string, so two reads then return
            // different values. A whitespace-only key is returned as stored.
            internal get
            {
                string key = string.Empty;
                if (_key != null)
                {
                    key = _key;
                }
                if (string.Empty == key)
                {
                    return System.Guid.NewGuid().ToString();
                }
                return key;
            }
            set
            {
                _key = value;
            }
        }
    }
}
