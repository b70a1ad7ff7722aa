/*
 * Keeps process-wide state: one static UI language code, where any assignment changes what every
 * later read sees, plus two enums naming support categories and top-level categories.
 */
namespace IXVEVO.SupportFramework.Common.AppProperties
{
    using System.Globalization;

    /// <summary>
    /// Static, so it is never instantiated; the UILanguage initializer runs once, no later than the
    /// first use of the type, so it captures the UI culture of that moment and does not follow
    /// later culture changes.
    /// </summary>
    public static class SupportAssistantCommon
    {
        /// <summary>
        /// The UI language code (such as en-US) by which each table picks its section. A host sets
        /// it; until then it holds the current UI culture's name.
        /// </summary>
        public static string UILanguage { get; set; } = CultureInfo.CurrentUICulture.Name;

        /// <summary>
        /// Members carry no explicit values, so they are numbered from 0 in declaration order;
        /// inserting or reordering one renumbers every member after it wherever these values are
        /// stored or cast to int.
        /// </summary>
        public enum SupportCategories
        {
            /// <summary>
            /// Value 0, so also default(SupportCategories).
            /// </summary>
            DisplaySpecs,
            SystemSpecs,
            SystemBoardSpecs,
            SystemSpecsHPSA_CLSID_ActiveApp,
            GraphicsSpecHPSA,
            ShowSecurityOptions,
            YellowWarrantyReason,
            ESP_Security,
            SdWHwStauts,
            GraphicsVideoDisplay,
            AudioAudioSound,
            StorageHardDisk,
            StorageDvD,
            StorageFlashMedia,
            NetworkChannels,
            KeyboardMouseDevices,
            HPInfraredPointerDevices,
            ProductSpecs,
            Accessories,
            DesktopAccessories,
            UsbHidDevice,
            KeyboardMouse,
            UsbDevices,
            MonitorPowerManagement,
            InkAbsorter,
            Feedback,
            HpUsefulTask,
            ExtendedAIO,
            Promotions,
            ServiceEvents,
            WarrantySummary,
            SystemCheckupResult,
            NewSystemCheckupResult,
            SecuritySettingBrowser,
            WindowsSetting,
            PrintingSupplies,
            InkRibbon
        }

        /// <summary>
        /// Numbered implicitly from 0 like SupportCategories, so reordering has the same effect.
        /// </summary>
        public enum SupportTopCategories
        {
            /// <summary>
            /// Value 0, the value an unassigned field of this type holds.
            /// </summary>
            Specification,
            SpecificationAIO,
            SpecificationDesk,
            SpecificationNote,
            SpecificationAIO_ESSENTIAL,
            SpecificationDesk_ESSENTIAL,
            SpecificationNote_ESSENTIAL,
            Accessory,
            AccessoryDesk,
            AccessoryAIO_ESSENTIAL,
            AccessoryDesk_ESSENTIAL,
            AccessoryNote_ESSENTIAL,
            Security,
            Diagonostics,
            DiagonosticsAIO,
            DiagonosticsDesk,
            DiagonosticsNote,
            DiagonosticsAIO_ESSENTIAL,
            HPSupport,
            HPSupportAIO,
            HPSupportNote,
            HPSupportAIO_ESSENTIAL,
            HPSupportDesk_ESSENTIAL,
            HPSupportNote_ESSENTIAL,
            Storage,
            StorageIncludeAdvanceInsightCard,
            Supplies,
            Supplies_ESSENTIAL
        }
    }
}
