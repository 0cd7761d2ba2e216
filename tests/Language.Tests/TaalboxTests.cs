/*
 * Tests TTaalbox translating a form from a tab-separated TaalStr.Txt file. Each record gives a
 * name, a property, the language-1 text and the language-2 text, grouped in the form's section,
 * [Common] and [Strings]. Each test writes the file into its own temporary directory, runs Execute
 * for a language, then checks the form's texts and GetString. Dialogs.MessageHandler is pointed at
 * a list so the tests can count the messages TTaalbox raises.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Borland.Vcl;
using Borland.Vcl.Units;
using Language;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Language.Tests
{
	/// <summary>
	/// The public fields carry the names that the file's records use.
	/// </summary>
	public class TTestForm : TForm
	{
		public TLabel Label1;
		public TLabel Label2;
		public TButton Button1;
		public TListBox ListBox1;
		public TTaalbox Taalbox1;
		public TTestForm() : base(null) { }
	}

	public class TaalboxTests : IDisposable
	{
		/// <summary>
		/// A fresh directory per test instance, ending in a separator because File appends the file
		/// name directly.
		/// </summary>
		private readonly string Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		private readonly List<string> Messages = new List<string>();
		private readonly TTestForm Form;

		public TaalboxTests()
		{
			Directory.CreateDirectory(Dir);
			// Messages are collected instead of shown, so tests can count them.
			Dialogs.MessageHandler = Messages.Add;
			Form = new TTestForm();
		}

		public void Dispose()
		{
			// The form is freed before its temporary directory is removed.
			Form.Free();
			Directory.Delete(Dir, true);
		}

		private void File(params string[] Lines) { System.IO.File.WriteAllLines(Dir + "TaalStr.Txt", Lines); }

		/// <summary>
		/// Entry 0 has both languages; entry 1 has an empty language-2 text.
		/// </summary>
		private const string Strings = "[Strings]\n0\t\tHello\tHallo\n1\t\tYes\t";

		[Fact]
		public void Execute_TranslatesTheFormAndGetStringGivesItsLanguage()
		{
			File("[TestForm]", "TestForm\tCaption\tSettings\tInstellingen", "Label1\tCaption\tName\tNaam",
				"[Common]", "Button1\tCaption\tClose\tSluiten", "x\tHint\tClose the window\tSluit het venster",
				"x\tItem\tSteel\tStaal", "x\tItem\tTimber\tHout", Strings);
			// Language 2, reading TaalStr.Txt from Dir.
			Form.Taalbox1.Execute(2, false, Dir);
			Assert.Equal(new[] { "Instellingen", "Naam", "Sluiten", "Sluit het venster", "Staal", "Hout" },
				new[] { Form.Caption, Form.Label1.Caption, Form.Button1.Caption, Form.Button1.Hint, Form.ListBox1.Items[0], Form.ListBox1.Items[1] });
			Assert.Equal("Hallo", Form.Taalbox1.GetString(0).ToString());
			// The second argument picks the language, here 1, regardless of the language Execute
			// used.
			Assert.Equal("Hello", Form.Taalbox1.GetString(0, 1).ToString());
			// Switching to the cached Strings section must give the same text.
			Form.Taalbox1.ContainStrings = true;
			Assert.Equal("Hallo", Form.Taalbox1.GetString(0).ToString());
			// Read from the cached Strings section, an empty text in language n falls back to language 1.
			Assert.Equal("Yes", Form.Taalbox1.GetString(1, 2).ToString());
			// A complete file raises no messages.
			Assert.Empty(Messages);
		}

		[Fact]
		public void Execute_FindsByNameThenByLanguage1Text_AndLeavesTheRest()
		{
			// Label2 is in no record; Label1's record is in another section, so only its text finds it;
			// a short text (MinLength) and an empty language-2 text are not applied.
			File("[TestForm]", "Button1\tCaption\tOther\tKnop", "[Common]", "Label1\tCaption\tName\tNaam",
				"x\tItem\tSteel\tS", "x\tItem\tTimber\t", "x\tCaption\tU\tUU", Strings);
			Form.Label2.Caption = "U";
			Form.Taalbox1.Execute(2, false, Dir);
			Assert.Equal(new[] { "Naam", "U", "Knop", "Settings", "Close the window" },
				new[] { Form.Label1.Caption, Form.Label2.Caption, Form.Button1.Caption, Form.Caption, Form.Button1.Hint });
			// The empty language-2 record leaves "Timber" as it was.
			Assert.Equal(new[] { "Timber", "S" }, new[] { Form.ListBox1.Items[0], Form.ListBox1.Items[1] });
		}

		[Fact]
		public void Execute_LanguageOutside1To10_GivesLanguage1()
		{
			File("[TestForm]", "Label1\tCaption\tName\tNaam", Strings);
			// 11 is past the 1 to 10 range, so language 1 is used and the captions keep their
			// language-1 text.
			Form.Taalbox1.Execute(11, false, Dir);
			Assert.Equal(1, Form.Taalbox1.GetLanguageNumber());
			Assert.Equal("Name", Form.Label1.Caption);
			Assert.Equal("Hello", Form.Taalbox1.GetString(0).ToString());
		}

		[Fact]
		public void GetStringInALanguage_OutsideTheStringsOrLanguages_ShowsAMessageAndGivesNothing()
		{
			File("[TestForm]", "Label1\tCaption\tName\tNaam", Strings);
			Form.Taalbox1.Execute(2, false, Dir);
			Form.Taalbox1.ContainStrings = true;
			Assert.Equal("", Form.Taalbox1.GetString(-1, 1).ToString());
			// A negative index and language 0 each give an empty string and one message, two in
			// all.
			Assert.Equal("", Form.Taalbox1.GetString(0, 0).ToString());
			Assert.Equal(2, Messages.Count);
		}

		[Fact]
		public void GetString_WithoutStringsSection_ShowsAMessageAndGivesNothing()
		{
			File("[TestForm]", "Label1\tCaption\tName\tNaam");
			Form.Taalbox1.Execute(2, false, Dir);
			Assert.Equal("", Form.Taalbox1.GetString(0).ToString());
			Form.Taalbox1.ContainStrings = true;
			Assert.Equal("", Form.Taalbox1.GetString(0).ToString());
			// Three messages although only two GetString calls fail; the form is still translated
			// without a Strings section.
			Assert.Equal(3, Messages.Count);
			Assert.Equal("Naam", Form.Label1.Caption);
		}
	}
}
