/*
 * Supplies translated UI strings from a per-language XML file packed with the localization
 * assembly, merged with optional application-level translations. LoadXMLFile resolves the file for
 * the static UILanguage through a WPF XmlDataProvider registered in application resources under
 * "HPSF_Trans". It then puts entries from an "App_Trans" provider ahead of the file's own entries
 * so they win lookups. The document is held in a static field, so the first successful load fixes
 * the language for all instances. Lookups select a child of the root by key and return empty text
 * on failure, and the category methods map enum values to fixed keys.
 */
namespace IXVEVO.SupportFramework.Localization
{
    using IXVEVO.SupportFramework.Common.AppProperties;
    using IXVEVO.SupportFramework.Common.Utilities;
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Xml;

    public class Translations
    {
        /// <summary>
        /// The UI language and ".xml" are appended to this prefix, so "de-DE" resolves to the pack
        /// URI ending in HPSF_LOCALIZE_de-DE.xml.
        /// </summary>
        private const string HPSF_LOCALIZE_XML_Prefix = "pack://application:,,,/IXVEVO.SupportFramework.Localization;component/HPSF_LOCALIZE_";

        /// <summary>
        /// Shared by all instances. Once it is set, LoadXMLFile returns it unchanged, so assigning
        /// UILanguage later does not switch the loaded language.
        /// </summary>
        private static XmlDocument _translationXMLDoc;
        /// <summary>
        /// Per-instance cache of the document root, filled on the first key lookup.
        /// </summary>
        private XmlNode _translationNode;
        private static Translations _instance = null;

        public static Translations Instance 
        { 
            get
            {
                // Created lazily on first read, and the category methods below route their lookups
                // through this instance.
                if (_instance == null)
                {
                    _instance = new Translations();
                }

                return _instance;
            }
        }

        public Translations()
        {
            // A value assigned to UILanguage before construction is kept; otherwise the common UI
            // language is copied in.
            if (string.IsNullOrEmpty(UILanguage))
            {
                UILanguage = SupportAssistantCommon.UILanguage;
            }

            LoadXMLFile();
        }

        /// <summary>
        /// Static, so it is shared by every instance and read by LoadXMLFile when it builds the
        /// file URI.
        /// </summary>
        public static string UILanguage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the translations doc.
        /// </summary>
        /// <value>
        /// The translations doc.
        /// </value>
        public XmlDocument TranslationsDoc
        {
            get
            {
                // A null document means an earlier load failed or produced nothing, so each read
                // retries the load.
                if(_translationXMLDoc == null)
                {
                    LoadXMLFile();
                }
                return _translationXMLDoc;
            }
        }

        /// <summary>
        /// Gets the translation from key.
        /// </summary>
        /// <param name="keyName">Name of the key.</param>
        /// <returns></returns>
        public string GetTranslationFromKey(string keyName)
        {
            try
            {
                if (_translationNode == null)
                {
                    // Reading TranslationsDoc here retries the load when no document is held. If
                    // the document is still null, the exception this throws is caught and turned
                    // into empty text.
                    _translationNode = TranslationsDoc.DocumentElement;
                }

                // keyName is an XPath expression relative to the root, and the first matching
                // child in document order wins, which is why LoadXMLFile puts application entries
                // first.
                XmlNode node = _translationNode.SelectSingleNode(keyName);
                if (node == null)
                {
                    // A missing key and any failure both yield an empty string, so callers cannot
                    // tell them apart from an entry whose text is empty.
                    return string.Empty;
                }

                return node.InnerText;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the resource translation xml.
        /// </summary>
        /// <param name="keyName">Name of the key.</param>
        /// <returns></returns>
        public string GetResourceTranslationXML(string keyName)
        {
            try
            {
                // InnerXml keeps any markup inside the entry, unlike InnerText. A missing key
                // makes SelectSingleNode return null, and the resulting exception is caught and
                // returned as empty text.
                return TranslationsDoc.DocumentElement.SelectSingleNode(keyName).InnerXml;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the translated category.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <returns></returns>
        public string GetTranslatedCategory(SupportAssistantCommon.SupportCategories category)
        {
            // Several categories share one key, and the cases are grouped by that key. Unlisted
            // categories yield an empty string, not a translation.
            switch (category)
            {
                case SupportAssistantCommon.SupportCategories.DisplaySpecs:
                case SupportAssistantCommon.SupportCategories.SystemSpecs:
                case SupportAssistantCommon.SupportCategories.SystemBoardSpecs:
                case SupportAssistantCommon.SupportCategories.SystemSpecsHPSA_CLSID_ActiveApp:
                case SupportAssistantCommon.SupportCategories.GraphicsSpecHPSA:
                case SupportAssistantCommon.SupportCategories.ShowSecurityOptions:
                case SupportAssistantCommon.SupportCategories.YellowWarrantyReason:
                    // Lookups go through the shared Instance rather than this object, so results
                    // come from that instance's cached root.
                    return Instance.GetTranslationFromKey("GLB_General_Specifications");

                case SupportAssistantCommon.SupportCategories.ESP_Security:
                    return Instance.GetTranslationFromKey("SEC_Security");
                case SupportAssistantCommon.SupportCategories.SdWHwStauts:
                    return Instance.GetTranslationFromKey("MPC_Soft");
                case SupportAssistantCommon.SupportCategories.GraphicsVideoDisplay:
                    return Instance.GetTranslationFromKey("AUD_VideoDisplay");
                case SupportAssistantCommon.SupportCategories.AudioAudioSound:
                    return Instance.GetTranslationFromKey("AUD_AudioSound");
                case SupportAssistantCommon.SupportCategories.StorageHardDisk:
                    return Instance.GetTranslationFromKey("STG_HardDisk");
                case SupportAssistantCommon.SupportCategories.StorageDvD:
                    return Instance.GetTranslationFromKey("STG_OpticalDrive");
                case SupportAssistantCommon.SupportCategories.StorageFlashMedia:
                    return Instance.GetTranslationFromKey("STG_FlashMedia");
                case SupportAssistantCommon.SupportCategories.NetworkChannels:
                    return Instance.GetTranslationFromKey("SEC_Connection");

                case SupportAssistantCommon.SupportCategories.KeyboardMouseDevices:
                case SupportAssistantCommon.SupportCategories.HPInfraredPointerDevices:
                case SupportAssistantCommon.SupportCategories.ProductSpecs:
                case SupportAssistantCommon.SupportCategories.Accessories:
                case SupportAssistantCommon.SupportCategories.DesktopAccessories:
                    return Instance.GetTranslationFromKey("PER_Accessory");

                case SupportAssistantCommon.SupportCategories.UsbHidDevice:
                case SupportAssistantCommon.SupportCategories.KeyboardMouse:
                    return Instance.GetTranslationFromKey("PER_KeyboardMouse");

                case SupportAssistantCommon.SupportCategories.UsbDevices:
                    return Instance.GetTranslationFromKey("PER_USBDevices");
                case SupportAssistantCommon.SupportCategories.MonitorPowerManagement:
                    return Instance.GetTranslationFromKey("PRF_PowerBattery");
                case SupportAssistantCommon.SupportCategories.InkAbsorter:
                    return Instance.GetTranslationFromKey("PER_Mechanical");

                case SupportAssistantCommon.SupportCategories.Feedback:
                case SupportAssistantCommon.SupportCategories.HpUsefulTask:
                case SupportAssistantCommon.SupportCategories.ExtendedAIO:
                case SupportAssistantCommon.SupportCategories.Promotions:
                case SupportAssistantCommon.SupportCategories.ServiceEvents:
                case SupportAssistantCommon.SupportCategories.WarrantySummary:
                    return Instance.GetTranslationFromKey("MPC_Warranty");

                case SupportAssistantCommon.SupportCategories.SystemCheckupResult:
                case SupportAssistantCommon.SupportCategories.NewSystemCheckupResult:
                    return Instance.GetTranslationFromKey("MPC_Diag");
                case SupportAssistantCommon.SupportCategories.SecuritySettingBrowser:
                    return Instance.GetTranslationFromKey("SEC_Browser");
                case SupportAssistantCommon.SupportCategories.WindowsSetting:
                    return Instance.GetTranslationFromKey("SEC_WinSecuritySetting");
                case SupportAssistantCommon.SupportCategories.PrintingSupplies:
                case SupportAssistantCommon.SupportCategories.InkRibbon:
                    return Instance.GetTranslationFromKey("Prn_Supply");

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the translated top category.
        /// </summary>
        /// <param name="topCategory">The top category.</param>
        /// <returns></returns>
        public string GetTranslatedTopCategory(SupportAssistantCommon.SupportTopCategories topCategory)
        {
            // Unlike GetTranslatedCategory, an unmapped top category falls back to the
            // "STATUS_UNKNOWN" translation instead of empty text.
            switch (topCategory)
            {
                case SupportAssistantCommon.SupportTopCategories.Specification:
                case SupportAssistantCommon.SupportTopCategories.SpecificationAIO:
                case SupportAssistantCommon.SupportTopCategories.SpecificationDesk:
                case SupportAssistantCommon.SupportTopCategories.SpecificationNote:
                case SupportAssistantCommon.SupportTopCategories.SpecificationAIO_ESSENTIAL:
                case SupportAssistantCommon.SupportTopCategories.SpecificationDesk_ESSENTIAL:
                case SupportAssistantCommon.SupportTopCategories.SpecificationNote_ESSENTIAL:
                    return Instance.GetTranslationFromKey("GLB_Specifications");

                case SupportAssistantCommon.SupportTopCategories.Accessory:
                case SupportAssistantCommon.SupportTopCategories.AccessoryDesk:
                case SupportAssistantCommon.SupportTopCategories.AccessoryAIO_ESSENTIAL:
                case SupportAssistantCommon.SupportTopCategories.AccessoryDesk_ESSENTIAL:
                case SupportAssistantCommon.SupportTopCategories.AccessoryNote_ESSENTIAL:
                    return Instance.GetTranslationFromKey("PER_Accessory");

                case SupportAssistantCommon.SupportTopCategories.Security:
                    return Instance.GetTranslationFromKey("GLB_DashboardItemCaption_InternetAndSecurity");

                case SupportAssistantCommon.SupportTopCategories.Diagonostics:
                case SupportAssistantCommon.SupportTopCategories.DiagonosticsAIO:
                case SupportAssistantCommon.SupportTopCategories.DiagonosticsDesk:
                case SupportAssistantCommon.SupportTopCategories.DiagonosticsNote:
                case SupportAssistantCommon.SupportTopCategories.DiagonosticsAIO_ESSENTIAL:
                    return Instance.GetTranslationFromKey("GLB_Diagnostics");

                case SupportAssistantCommon.SupportTopCategories.HPSupport:
                case SupportAssistantCommon.SupportTopCategories.HPSupportAIO:
                case SupportAssistantCommon.SupportTopCategories.HPSupportNote:
                case SupportAssistantCommon.SupportTopCategories.HPSupportAIO_ESSENTIAL:
                case SupportAssistantCommon.SupportTopCategories.HPSupportDesk_ESSENTIAL:
                case SupportAssistantCommon.SupportTopCategories.HPSupportNote_ESSENTIAL:
                    // These support top categories reuse the same "MPC_Warranty" key as the
                    // warranty-related categories in GetTranslatedCategory.
                    return Instance.GetTranslationFromKey("MPC_Warranty");

                case SupportAssistantCommon.SupportTopCategories.Storage:
                case SupportAssistantCommon.SupportTopCategories.StorageIncludeAdvanceInsightCard:
                    return Instance.GetTranslationFromKey("GLB_DashboardItemCaption_StorageAndBackup");

                case SupportAssistantCommon.SupportTopCategories.Supplies:
                case SupportAssistantCommon.SupportTopCategories.Supplies_ESSENTIAL:
                    return Instance.GetTranslationFromKey("GLB_Supplies");

                default:
                    return Instance.GetTranslationFromKey("STATUS_UNKNOWN");
            }
        }

        #region  Private method

        /// <summary>
        /// Returns null when no WPF application is running, when the key is not found, or when the
        /// resource is not an XmlDataProvider, since the failed cast is swallowed.
        /// </summary>
        private XmlDataProvider FindResource(string resourceKey)
        {
            XmlDataProvider resource = null;
            try
            {
                if (Application.Current != null)
                    resource = (XmlDataProvider)Application.Current.TryFindResource(resourceKey);
            }
            catch
            {
            }

            return resource;
        }

        /// <summary>
        /// Resources.Add throws for a key that is already present, and that exception is swallowed,
        /// leaving the existing resource in place.
        /// </summary>
        private void AddToAppResources(string resourceKey, XmlDataProvider provider)
        {
            try
            {
                if (Application.Current != null)
                    Application.Current.Resources.Add(resourceKey, provider);
            }
            catch
            {
            }
        }

        private XmlDocument LoadXMLFile()
        {
            try
            {
                // This early return makes the load happen once per process, so later calls and
                // later instances reuse the first document.
                if (_translationXMLDoc != null)
                {
                    return _translationXMLDoc;
                }

                Uri uri = new Uri(HPSF_LOCALIZE_XML_Prefix + UILanguage + ".xml");

                // On HPx, the sr-BA language is served from the sr-Latn-RS file instead of a file
                // named for sr-BA.
                if (HPSA9Common.IsHPx && UILanguage == "sr-BA")
                {
                    uri = new Uri(HPSF_LOCALIZE_XML_Prefix + "sr-Latn-RS.xml");
                }

                // An existing "HPSF_Trans" resource is reused by pointing it at the new URI, so
                // bindings to that key read this same provider.
                XmlDataProvider HPSF_Trans_Resource = FindResource("HPSF_Trans");

                if (HPSF_Trans_Resource == null)
                {
                    HPSF_Trans_Resource = new XmlDataProvider();
                    // Synchronous loading is set before Source, so the document loads on this
                    // thread and Document is ready to read right after.
                    HPSF_Trans_Resource.IsAsynchronous = false;
                    HPSF_Trans_Resource.Source = uri;
                    // Registration does nothing without a running application, but the provider
                    // still loads and serves this class.
                    AddToAppResources("HPSF_Trans", HPSF_Trans_Resource);
                }
                else
                {
                    HPSF_Trans_Resource.Source = uri;
                }

                // This is the provider's own document object, so the merge below also changes what
                // the HPSF_Trans resource exposes.
                _translationXMLDoc = HPSF_Trans_Resource.Document;

                XmlDataProvider App_Trans_Resource = FindResource("App_Trans");
                if (App_Trans_Resource != null)
                {
                    XmlNode translationRoot = _translationXMLDoc.DocumentElement;
                    XmlDocument appTranslationDoc = App_Trans_Resource.Document;
                    // App entries come from a child named for the UI language, or from the whole
                    // root when no such child exists.
                    XmlNode appLanguageNode = appTranslationDoc.DocumentElement.SelectSingleNode(UILanguage);
                    if (appLanguageNode == null)
                    {
                        appLanguageNode = appTranslationDoc.DocumentElement;
                    }

                    foreach (XmlNode appNode in appLanguageNode.ChildNodes)
                    {
                        // Each node is inserted before the current first child, so app entries end
                        // up ahead of the framework's entries in reverse order: app nodes A then B
                        // give B, A, then the original children. Because lookups take the first
                        // match, app entries override same-named framework keys, and among
                        // duplicate app keys the later one wins.
                        translationRoot.InsertBefore(_translationXMLDoc.ImportNode(appNode, true), translationRoot.FirstChild);
                    }
                }
            }
            catch
            {
            }

            // An exception leaves the static document as it stood: if it was still null, null is
            // returned and the next TranslationsDoc read tries again, and a failure during the
            // merge keeps only the nodes inserted so far.
            return _translationXMLDoc;
        }

        #endregion
    }
}
