namespace IXVEVO.SupportFramework.Localization.Example
{
    using IXVEVO.SupportFramework.Common.AppProperties;
    using System;
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Prints the language list and the countries by region for the UI language given as the
    /// first argument, and the name of the language code given as the second.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                SupportAssistantCommon.UILanguage = args[0];
            }

            Console.WriteLine("Languages:");
            foreach (KeyValuePair<string, string> pair in CustomerProfileLanguage.GetLanguageCodePairs())
            {
                Console.WriteLine("  " + pair.Key + " " + pair.Value);
            }

            HPSupportedCountries countries = new HPSupportedCountries();
            XmlNode countrySection = countries.CountrySection;
            foreach (string region in countries.GetRegionList())
            {
                Console.WriteLine(region + ":");
                foreach (string code in countries.GetLocationList(region))
                {
                    Console.WriteLine("  " + code + " " + countrySection.SelectSingleNode(code).InnerText);
                }
            }

            if (args.Length > 1)
            {
                Console.WriteLine(args[1] + ": " + CustomerProfileLanguage.GetLanguageByCode(args[1]));
            }
        }
    }
}
