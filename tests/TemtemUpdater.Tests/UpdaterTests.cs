/*
 * Tests startup argument parsing for UpdateStartup and the launcher's localized texts.
 */
using System.Globalization;
using DortaVo.Configuration;
using EncounterCounter;
using EncounterCounter.Language;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class UpdaterTests
    {
        [Fact]
        public void StartupOptions_ReadTheArguments()
        {
            // An unknown option is skipped; a bare --forceUpdate sets true, and
            // --replacefile=value fills FileToReplace.
            var both = StartupOptions.Parse<UpdateStartup>(new[] { "--unknown", "--replacefile=C:\\old\\updater.exe", "--forceUpdate" });
            Assert.True(both.ForceUpdate);
            Assert.Equal("C:\\old\\updater.exe", both.FileToReplace);

            // A value of no sets ForceUpdate false, and an argument that is not an option is
            // ignored.
            var none = StartupOptions.Parse<UpdateStartup>(new[] { "--forceUpdate=no", "other" });
            Assert.False(none.ForceUpdate);
            Assert.Null(none.FileToReplace);
        }

        [Fact]
        public void LangKeys_FollowTheInstalledCulture()
        {
            // Texts follow the installed UI culture rather than the current one: French when it is
            // fr, English otherwise.
            var french = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "fr";
            Assert.Equal(french ? "Vérification des mises à jours" : "Checking for updates", LauncherLangKey.Title.Get());
            Assert.Equal(french ? "Traduction manquante" : "Missing translation", LauncherLangKey.None.Get());
        }
    }
}
