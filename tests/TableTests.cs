/*
 * Checks the language and country tables against UILanguage: a language with its own section gets
 * names in that language, one without falls back to en-US, and lookups handle case, unknown and
 * empty codes and unknown regions.
 */
namespace IXVEVO.SupportFramework.Localization.Tests
{
    using IXVEVO.SupportFramework.Common.AppProperties;
    using System.Collections.Generic;
    using System.Linq;
    using Xunit;

    /// <summary>
    /// UILanguage is static, so every test that sets it stays in this one class and runs serially.
    /// </summary>
    public class TableTests
    {
        [Fact]
        public void LanguageCodePairsAreTheSectionsNamesInOrderOfName()
        {
            SupportAssistantCommon.UILanguage = "sr-Latn-RS";

            Dictionary<string, string> pairs = CustomerProfileLanguage.GetLanguageCodePairs();

            // The exact key sequence is checked, not just the key set, so a change to the order in
            // which pairs are produced fails here.
            Assert.Equal(new[] { "en", "fr", "it", "ja", "de", "pt", "sr", "es" }, pairs.Keys.ToArray());
            Assert.Equal("španski", pairs["es"]);
        }

        [Fact]
        public void LanguageCodePairsFallBackToEnUsForALanguageWithoutSection()
        {
            SupportAssistantCommon.UILanguage = "fr-FR";

            Dictionary<string, string> pairs = CustomerProfileLanguage.GetLanguageCodePairs();

            // fr-FR gets English names, and the en entry comes first.
            Assert.Equal("English", pairs.Values.First());
            Assert.Equal("German", pairs["de"]);
        }

        [Fact]
        public void GetLanguageByCodeIgnoresCaseFallsBackToEnAndRejectsEmpty()
        {
            SupportAssistantCommon.UILanguage = "en-US";

            Assert.Equal("French", CustomerProfileLanguage.GetLanguageByCode("FR"));
            // An unknown code returns the English name rather than null; of these three inputs,
            // only the empty one returns null.
            Assert.Equal("English", CustomerProfileLanguage.GetLanguageByCode("xx"));
            Assert.Null(CustomerProfileLanguage.GetLanguageByCode(string.Empty));
        }

        [Fact]
        public void CountrySectionIsTheUiLanguagesOrEnUs()
        {
            SupportAssistantCommon.UILanguage = "sr-Latn-RS";
            Assert.Equal("Nemačka", new HPSupportedCountries().CountrySection.SelectSingleNode("DE").InnerText);

            // A fresh instance is built after each language change, so each section read follows
            // the new UILanguage.
            SupportAssistantCommon.UILanguage = "fr-FR";
            Assert.Equal("Germany", new HPSupportedCountries().CountrySection.SelectSingleNode("DE").InnerText);
        }

        [Fact]
        public void RegionsAndTheirLocationsFollowTheTable()
        {
            // Sets no UILanguage, so it runs under whatever value an earlier test left.
            HPSupportedCountries countries = new HPSupportedCountries();

            Assert.Equal(new[] { "AMS", "APJ", "EMEA" }, countries.GetRegionList());
            Assert.Equal(new[] { "GB", "DE", "FR", "RS" }, countries.GetLocationList("EMEA"));
            // An unknown region gives null, not an empty list.
            Assert.Null(countries.GetLocationList("LATAM"));
        }
    }
}
