/*
 * Checks that text components are filled from their key in the detected language and that the
 * language follows the UI culture.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalizationTests
{
    [Fact]
    public void TextShowsItsKeyInTheMachineLanguageAndAMissingKeyGivesNone()
    {
        var scene = new Scene(0);
        var missing = new GameObject("Missing").AddComponent<Text>();
        missing.text = "before";
        missing.gameObject.AddComponent<LocalizationText>().key = "NoSuchKey";

        Host.Step(0.02f);

        var chinese = Macros.GetInstance().systemLanguage == "Chinese";
        Assert.Equal(chinese ? "最高分" : "Best Score", scene.title.text);
        // A missing key sets the text to null rather than leaving the earlier value.
        Assert.Null(missing.text);
    }

    [Theory]
    [InlineData("zh-CN", "Chinese")]
    [InlineData("fr-FR", "English")]
    public void LanguageIsChineseOnlyOnAChineseMachine(string culture, string language)
    {
        var machine = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try
        {
            // The manager is created after the culture is switched, so the language it reports
            // comes from the new culture.
            new GameObject("LanguageManager").AddComponent<LanguageManager>();
            Assert.Equal(language, Macros.GetInstance().systemLanguage);
        }
        finally
        {
            // Restoring the culture keeps later tests on the machine's own language.
            CultureInfo.CurrentUICulture = machine;
        }
    }
}
