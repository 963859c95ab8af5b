/*
 * Checks Locale: the language chosen from the UI culture, what textByKey does with an unknown key
 * or language, that each language has every character name and text key, and how AchievementModel
 * reads rows from XML.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

public class LocaleTests
{
	/// <summary>
	/// The culture is set before init because init reads the language from CurrentUICulture.
	/// </summary>
	static Locale localeFor(string culture)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Locale locale = new Locale();
		locale.init();
		return locale;
	}

	[Fact]
	public void LanguageComesFromTheCulture()
	{
		Assert.Equal(Locale.GE, localeFor("de-DE").CurrentLocale);
		Assert.Equal(Locale.CH, localeFor("zh-CN").CurrentLocale);
		// A culture with no translation of its own, here Japanese, falls back to English.
		Assert.Equal(Locale.EN, localeFor("ja-JP").CurrentLocale);
		Assert.Equal("Punktzahl xxx", localeFor("de-DE").textByKey("score_achive"));
	}

	[Fact]
	public void MissingKeyShowsTheKeyAndMissingTranslationThrows()
	{
		Locale locale = localeFor("en-US");
		// An unknown key comes back as the key itself, but an unknown language makes textByKey
		// throw.
		Assert.Equal("nokey", locale.textByKey("nokey"));
		locale.CurrentLocale = "klingon";
		Assert.Throws<Exception>(() => locale.textByKey("char1"));
	}

	[Fact]
	public void EveryKeyIsTranslatedInEveryLanguage()
	{
		string[] keys = Enumerable.Range(1, ItemStatic.charCount()).Select(i => "char" + i).Concat(new[] { "score_achive", "notification" }).ToArray();
		foreach (string language in new[] { Locale.EN, Locale.FR, Locale.SP, Locale.IT, Locale.GE, Locale.PT, Locale.RU, Locale.CH }) {
			Locale locale = localeFor("en-US");
			locale.CurrentLocale = language;
			// Since a missing key returns the key, a result different from the key proves the
			// translation exists.
			foreach (string key in keys) Assert.NotEqual(key, locale.textByKey(key));
			Assert.Contains("xxx", locale.textByKey("score_achive"));
		}
	}

	[Fact]
	public void AchievementRowsAreRead()
	{
		AchievementModel model = new AchievementModel();
		// Rows are ooo_row elements stored by their id. A level that is not a number reads as 0,
		// and a row with only an id still counts as an item.
		model.parse(new TextAsset { text = "<a><ooo_row><id>3</id><author>ann</author><desc>first</desc><level>x</level><height>7</height></ooo_row><ooo_row><id>5</id></ooo_row></a>" });
		Assert.Equal(2, model.items.Count);
		Assert.Equal("3 ann 0 first", model.items[3].ToString());
		Assert.Equal(7, model.items[3].height);
	}
}
