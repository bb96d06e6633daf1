/*
 * With no language file, Translate returns texts, even empty ones, unchanged.
 */
using Xunit;

public class TranslatorTests
{
	[Fact]
	public void Without_a_language_file_texts_stay_as_written()
	{
		Assert.Equal("Opening project", Translator.Translate("Opening project"));
		Assert.Equal("", Translator.Translate(""));
	}
}
