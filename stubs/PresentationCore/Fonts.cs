// Stand-in for WPF's System.Windows.Media.Fonts / FontFamily / LanguageSpecificStringDictionary
// (PresentationCore), as 008 UctrlPrinterXpsBanner and UctrlPrinterXpsWatermark use them to list the
// fonts of the machine. The list comes from System.Drawing's InstalledFontCollection (fontconfig on
// Mono), which gives one name per family: it is filed under en-us.
using System.Collections.Generic;
using System.Drawing.Text;
using System.Windows.Markup;

namespace System.Windows.Media
{
    /// <summary>
    /// The fonts installed on the machine.
    /// </summary>
    public static class Fonts
    {
        /// <summary>
        /// One FontFamily per installed font family (libgdiplus lists a family once per style
        /// file, so names are taken once).
        /// </summary>
        public static ICollection<FontFamily> SystemFontFamilies
        {
            get
            {
                List<FontFamily> list = new List<FontFamily>();
                HashSet<string> seen = new HashSet<string>();
                using (InstalledFontCollection installed = new InstalledFontCollection())
                {
                    foreach (System.Drawing.FontFamily family in installed.Families)
                    {
                        if (seen.Add(family.Name))
                        {
                            list.Add(new FontFamily(family.Name));
                        }
                    }
                }
                return list;
            }
        }
    }

    /// <summary>
    /// A font family and its names by language.
    /// </summary>
    public class FontFamily
    {
        private readonly LanguageSpecificStringDictionary _names = new LanguageSpecificStringDictionary();

        /// <param name="familyName">the family name, filed under en-us</param>
        public FontFamily(string familyName)
        {
            _names.Add(XmlLanguage.GetLanguage("en-us"), familyName);
        }

        /// <summary>The family's names by language</summary>
        public LanguageSpecificStringDictionary FamilyNames
        {
            get { return _names; }
        }
    }

    /// <summary>
    /// Names keyed by language.
    /// </summary>
    public sealed class LanguageSpecificStringDictionary
    {
        private readonly Dictionary<XmlLanguage, string> _dict = new Dictionary<XmlLanguage, string>();

        internal LanguageSpecificStringDictionary()
        {
        }

        internal void Add(XmlLanguage language, string name)
        {
            _dict[language] = name;
        }

        public bool ContainsKey(XmlLanguage key)
        {
            return _dict.ContainsKey(key);
        }

        public bool TryGetValue(XmlLanguage key, out string value)
        {
            return _dict.TryGetValue(key, out value);
        }
    }
}

namespace System.Windows.Markup
{
    /// <summary>
    /// A language tag (RFC 3066); GetLanguage returns one instance per tag, compared case-insensitively.
    /// </summary>
    public sealed class XmlLanguage
    {
        private static readonly Dictionary<string, XmlLanguage> Cache = new Dictionary<string, XmlLanguage>(StringComparer.OrdinalIgnoreCase);

        private XmlLanguage(string tag)
        {
            IetfLanguageTag = tag;
        }

        /// <summary>The tag, lower-case</summary>
        public string IetfLanguageTag { get; private set; }

        public static XmlLanguage GetLanguage(string ietfLanguageTag)
        {
            if (ietfLanguageTag == null)
            {
                throw new ArgumentNullException("ietfLanguageTag");
            }
            lock (Cache)
            {
                XmlLanguage lang;
                if (!Cache.TryGetValue(ietfLanguageTag, out lang))
                {
                    lang = new XmlLanguage(ietfLanguageTag.ToLowerInvariant());
                    Cache.Add(ietfLanguageTag, lang);
                }
                return lang;
            }
        }

        public override string ToString()
        {
            return IetfLanguageTag;
        }
    }
}
