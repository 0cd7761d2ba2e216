/*
 * Exercises ported VCL controls through xUnit: a check-all button that checks and unchecks a check
 * list box, a flat button that mirrors a TAction, the registration of both on the "Samples" page,
 * and a line drawn on a metafile canvas, then read back as pixels from a graphic control that
 * paints the metafile. xUnit builds a new test class instance for each test, so the fields start
 * fresh every time. The assembly attribute runs all test collections one after another, so tests
 * that replace global hooks such as RegisterComponentsProc never overlap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;
using CheckAllButton;
using FlatButton;
using PrintPreviewForm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Borland.Tests
{
	public class CheckAllButtonTests
	{
		/// <summary>
		/// Each test gets an unchecked list holding three items and an unconnected button, both
		/// built here.
		/// </summary>
		private readonly TCheckListBox List = new TCheckListBox(null);
		private readonly TCheckAllBtn Button = new TCheckAllBtn(null);

		public CheckAllButtonTests()
		{
			foreach (string Item in new[] { "Steel", "Concrete", "Timber" })
				List.Items.Add(Item);
		}

		/// <summary>
		/// Returns the checked state of the three items in list order; tests compare it with a
		/// whole expected array.
		/// </summary>
		private bool[] Checks() { return new[] { List.get_Checked(0), List.get_Checked(1), List.get_Checked(2) }; }

		[Fact]
		public void ClickChecksThenUnchecksAllItems()
		{
			List.set_Checked(1, true);
			Button.ConnectCheckListBox(List);
			// One checked item out of three still gives csChecked, meaning the next click checks
			// everything; csUnchecked is only offered once no item is left unchecked.
			Button.UpdateCheckedState();
			Assert.Equal(ECheckedState.csChecked, Button.CheckedState);
			// A click applies the current state to every item and then flips the state, so two
			// clicks go all checked, then all unchecked, and end back at csChecked.
			Button.Click();
			Assert.Equal(new[] { true, true, true }, Checks());
			Assert.Equal(ECheckedState.csUnchecked, Button.CheckedState);
			Button.Click();
			Assert.Equal(new[] { false, false, false }, Checks());
			Assert.Equal(ECheckedState.csChecked, Button.CheckedState);
		}

		[Fact]
		public void UpdateCheckedStateOffersUncheckOnlyWhenNoItemIsUnchecked()
		{
			Button.ConnectCheckListBox(List);
			List.set_Checked(0, true);
			List.set_Checked(2, true);
			Button.UpdateCheckedState();
			Assert.Equal(ECheckedState.csChecked, Button.CheckedState);
			List.set_Checked(1, true);
			Button.UpdateCheckedState();
			Assert.Equal(ECheckedState.csUnchecked, Button.CheckedState);
			// With no items there is no unchecked one, so the update turns a forced csChecked into
			// csUnchecked.
			List.Items.Clear();
			Button.CheckedState = ECheckedState.csChecked;
			Button.UpdateCheckedState();
			Assert.Equal(ECheckedState.csUnchecked, Button.CheckedState);
		}

		[Fact]
		public void ClickRunsOnClickOnce()
		{
			int Clicks = 0;
			// The handler receives the sender; only the number of calls is counted.
			Button.OnClick += Sender => Clicks++;
			Button.Click();
			Assert.Equal(1, Clicks);
		}

		[Fact]
		public void DisconnectedButtonOnlyTogglesItsState()
		{
			Button.ConnectCheckListBox(List);
			// After disconnecting, Click flips only the button's own state and leaves the items
			// alone, and UpdateCheckedState no longer changes the state.
			Button.DisconnectCheckListBox();
			Button.Click();
			Assert.Equal(new[] { false, false, false }, Checks());
			Assert.Equal(ECheckedState.csUnchecked, Button.CheckedState);
			Button.UpdateCheckedState();
			Assert.Equal(ECheckedState.csUnchecked, Button.CheckedState);
		}
	}

	public class FlatButtonTests
	{
		/// <summary>
		/// AllowAllUp is true and both sides share group 1, so the button and the action agree in
		/// the first test; the second test breaks this by setting AllowAllUp to false.
		/// </summary>
		private readonly TFlatButton Button = new TFlatButton(null) { GroupIndex = 1, AllowAllUp = true };
		private readonly TAction Action = new TAction(null) { GroupIndex = 1 };

		public FlatButtonTests()
		{
			TImageList Images = new TImageList(null);
			TBitmap Picture = new TBitmap();
			// The bitmap resource "PICTURE" becomes the only image in the list; the asserts show
			// it gives a glyph 16 pixels wide.
			Picture.Handle = Borland.Vcl.Units.Windows.LoadBitmap(Borland.Vcl.Units.WinUtils.HInstance(), "PICTURE");
			Images.Add(Picture, null);
			Action.ActionList = new TCustomActionList(null) { Images = Images };
		}

		[Fact]
		public void ButtonFollowsItsAction()
		{
			Button.Action = Action;
			Action.Checked = true;
			Assert.True(Button.Down);
			Action.ImageIndex = 0;
			Assert.Equal(16, Button.Glyph.Width);
			// Index 1 is past the single image, so the glyph ends up empty with width 0.
			Action.ImageIndex = 1;
			Assert.Equal(0, Button.Glyph.Width);
			Action.GroupIndex = 2;
			Assert.Equal(2, Button.GroupIndex);
		}

		[Fact]
		public void ButtonThatDisagreesWithItsActionIsLeftAlone()
		{
			// With AllowAllUp false, the asserts below show the button takes neither Checked nor
			// GroupIndex from the action.
			Button.AllowAllUp = false;
			Button.Action = Action;
			Action.Checked = true;
			Assert.False(Button.Down);
			Button.GroupIndex = 3;
			Action.GroupIndex = 2;
			Assert.Equal(3, Button.GroupIndex);
			// With no action list there are no images to copy, so ImageIndex 0 leaves the glyph
			// empty.
			Action.ActionList = null;
			Action.ImageIndex = 0;
			Assert.Equal(0, Button.Glyph.Width);
		}
	}

	public class RegisterTests
	{
		[Fact]
		public void RegisterPutsBothControlsOnTheSamplesPage()
		{
			List<string> Pages = new List<string>();
			List<TClass> Classes = new List<TClass>();
			// Replaces the global registration hook with one that records each page name and
			// class, so the asserts can see what Register passes.
			Borland.Vcl.Units.Classes.RegisterComponentsProc = (Page, ComponentClasses) => { Pages.Add(Page); Classes.AddRange(ComponentClasses); };
			CheckAllButton.Units.CheckAllButton.Register();
			FlatButton.Units.FlatButton.Register();
			Assert.Equal(new[] { "Samples", "Samples" }, Pages);
			// Classes are indexed in call order, so the CheckAllButton registration must run
			// before the FlatButton one.
			Assert.Equal(typeof(TCheckAllBtn), Classes[0].InstanceType);
			Assert.Equal(typeof(TFlatButton), Classes[1].InstanceType);
		}
	}

	public class MetafileCanvasTests
	{
		/// <summary>Shows a metafile, as a print preview's page does, and gives what it shows.</summary>
		private class TMetafileView : TGraphicControl
		{
			public TMetafile Metafile;
			/// <summary>
			/// A 100 by 50 view; the metafile is sized to match in the test.
			/// </summary>
			public TMetafileView() : base(null) { Width = 100; Height = 50; }
			protected override void Paint() { Canvas.Draw(0, 0, Metafile); }

			/// <summary>
			/// Renders the control held in FControl, which runs Paint and therefore draws the
			/// metafile, into a bitmap the same size as the view.
			/// </summary>
			public Bitmap Shown()
			{
				Bitmap Result = new Bitmap(Width, Height);
				FControl.DrawToBitmap(Result, new Rectangle(0, 0, Width, Height));
				return Result;
			}
		}

		[Fact]
		public void LineDrawnOnTheCanvasShowsAtItsResolution()
		{
			TMetafileView View = new TMetafileView { Metafile = new TMetafile() };
			View.Metafile.SetSize(View.Width, View.Height);
			TMetaFileCanvasModified Canvas = (TMetaFileCanvasModified)new TMetaFileCanvasModified.c().__n44d8890f883820620ec58307(View.Metafile, IntPtr.Zero, 48);
			Canvas.Pen.Color = TColor.clRed;
			Canvas.MoveTo(5, 10);
			// The pixel checked, (40, 20), falls on the line only if the drawn coordinates come
			// out doubled: y 10 maps to 20, and x from 5 to 40 spans 10 to 80.
			Canvas.LineTo(40, 10);
			// In VCL, freeing a metafile canvas is what hands the recorded drawing to the
			// metafile, so it must happen before the view is shown.
			Canvas.Free();
			Assert.Equal(Color.Red.ToArgb(), View.Shown().GetPixel(40, 20).ToArgb());
		}
	}
}
