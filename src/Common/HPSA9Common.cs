namespace IXVEVO.SupportFramework.Common.Utilities
{
    public static class HPSA9Common
    {
        /// <summary>
        /// Set by the host; false until then. When true, Translations loads the sr-Latn-RS file
        /// for sr-BA.
        /// </summary>
        public static bool IsHPx { get; set; }
    }
}
