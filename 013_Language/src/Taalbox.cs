/*
 * TTaalbox is a VCL component owned by a form. It translates the form's captions, hints and list
 * items into one of ten languages, using a text file found at fPathTaalStr plus the translation
 * file name. It also serves numbered strings from that file's Strings section. Execute sets the
 * language and path, loads the Caption records of the form's own section into Vertalingen and
 * every record of the file into AlleVertalingen, then runs VertaalComponent on the form and on
 * each component it owns. VertaalComponent hands each text to Vertaal, which finds a record by
 * component name or by language-1 text and lets ZetVertaling pick the SetVertaling method for the
 * component's type. The four delegates are the events raised along these paths, each stored as a
 * single handler.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using LangUtils;

namespace Language
{
	//------------------------------------------------------------------
	public delegate void TOnFormTranslated(System.Object Sender,TForm Form);
	//------------------------------------------------------------------
	public delegate void TOnTranslateComponentEvent(System.Object Sender,ref TVertaling Vertaling);
	//------------------------------------------------------------------
	public delegate void TOnFindStringEvent(System.Object Sender,int Index, ref AnsiString Text);
	//------------------------------------------------------------------
	public delegate void TOnProcessNewComponentEvent(System.Object Sender,System.ComponentModel.Component Comp);
	//------------------------------------------------------------------
	public class TTaalbox : System.ComponentModel.Component, System.IDisposable
	{

		//------------------------------------------------------------------
		//   Luistervariabelen
		private TOnFindStringEvent fOnFindString = null;
		/// <summary>
		/// Raised by Execute after the owner form and every component it owns have been processed.
		/// </summary>
		private TOnFormTranslated FOnFormTranslated = null;
		/// <summary>
		/// Raised by Vertaal after a record is found and before it is applied; the handler gets the
		/// record by reference and can change the texts that will be set.
		/// </summary>
		private TOnTranslateComponentEvent fOnTranslateComponent = null;
		/// <summary>
		/// Raised by VertaalComponent when a component that has a caption gets no Caption record,
		/// neither by name nor by text.
		/// </summary>
		private TOnProcessNewComponentEvent fOnProcessNewComponent = null;
		//------------------------------------------------------------------
		//   Eigenschappen
		private bool fDesign = false;
		/// <summary>
		/// When not empty, any text that contains this substring is not looked up by its text (see
		/// Exclude); a lookup by name still applies.
		/// </summary>
		private string fExclusionChars = String.Empty;
		/// <summary>
		/// Texts shorter than this are not looked up by text, so with 2 a one-letter caption such
		/// as "X" can only be matched by component name.
		/// </summary>
		private int fMinLength = 2;
		/// <summary>
		/// True: GetString serves strings from StringLijst, which is read from the file once;
		/// false: it reopens and scans the file on every call.
		/// </summary>
		private bool fContainStrings = false;
		private bool FOnlyPositiveTag = true;
		/// <summary>
		/// File name appended to fPathTaalStr for every read of the translation file.
		/// </summary>
		string FTranslationFile = "TaalStr.Txt";
		/// <summary>
		/// 1-based language slot, which SetLanguageNumber keeps in 1..10; it is 0 until
		/// SetLanguageNumber or Execute runs, and every translation reads
		/// Vertalingen[fTaalNummer-1].
		/// </summary>
		private byte fTaalNummer;
		/// <summary>
		/// Folder prefix joined directly to the file name, so it needs its own trailing separator;
		/// while it is null, C# string concatenation treats it as empty and the bare file name is
		/// used.
		/// </summary>
		private string fPathTaalStr;
		//------------------------------------------------------------------
		//   Prive objectvariabelen
		TList Vertalingen = null;
		/// <summary>
		/// Vertalingen above holds only the Caption records of the current form's section and is
		/// refilled by every Execute. This list holds every record of the file that has a non-empty
		/// language-1 text, and it is kept across calls until Execute is asked to reload.
		/// </summary>
		TList AlleVertalingen = null;
		/// <summary>
		/// Set by Execute once a form has been fully processed.
		/// </summary>
		bool Vertaald = false;
		/// <summary>
		/// Cached Strings records, indexed from 0 in file order; null until GetString first needs
		/// them in ContainStrings mode.
		/// </summary>
		TList StringLijst = null;
		TList IndexLijst = null;
		/// <summary>
		/// Guards Dispose so that a second call frees nothing twice.
		/// </summary>
		private bool Disposed_ = false;
		//------------------------------------------------------------------
		// private & protected Functions
		//------------------------------------------------------------------

		// Tb.ZoekComponentNaam();
		//------------------------------------------------------------------
		internal bool ZoekComponentNaam(TVertaling Vertaling)
		{
			// Linear search of Vertalingen for the first record whose component name equals the
			// one in Vertaling, compared ordinally and so case-sensitively. On a hit it copies
			// language slots 2 to 10 into Vertaling and returns true; slot 1 keeps the text the
			// caller put there. Because Vertalingen holds only Caption records, this search can
			// only return a Caption.
			int I = 0;
			TVertaling LocalVar1 = null;
			int Hss0=0,Hss1=0;
			bool Result = false;
			Result = false;
			// 1-based loop: Hss0 is the upper bound, and the whole loop is skipped when the list
			// is empty.
			Hss0 = Vertalingen.Count; Hss1 = 1;
			if (!(Hss0 < Hss1))
				for(I = (Hss1); I <= Hss0; ++I)
			{
				LocalVar1 = Vertalingen[I-1] as LangUtils.TVertaling;
				if (System.String.CompareOrdinal(LocalVar1.NaamComponent, Vertaling.NaamComponent) == 0) 
				{
					Result = true;
					for(I = 2; I <= 10; ++I)
					{
						Vertaling.Vertalingen[I-1] = LocalVar1.Vertalingen[I-1];
					}
					break;
				}
			}
			return Result;
		}
		// Tb.ZoekComponentVertaling();
		//------------------------------------------------------------------
		internal bool ZoekComponentVertaling(TVertaling Vertaling)
		{
			// Same search over AlleVertalingen, but keyed on the language-1 text. A record of any
			// type (Caption, Hint, Item) from any section can therefore supply the translation,
			// and the first one in file order wins. Example: a caption "Save" takes slots 2 to 10
			// from the first record whose slot 1 is "Save".
			int I = 0;
			TVertaling LocalVar1 = null;
			int Hss0=0,Hss1=0;
			bool Result = false;
			Result = false;
			Hss0 = AlleVertalingen.Count; Hss1 = 1;
			if (!(Hss0 < Hss1))
				for(I = (Hss1); I <= Hss0; ++I)
			{
				LocalVar1 = AlleVertalingen[I-1] as LangUtils.TVertaling;
				if (System.String.CompareOrdinal(LocalVar1.Vertalingen[1-1], Vertaling.Vertalingen[1-1]) == 0)
				{
					Result = true;
					for(I = 2; I <= 10; ++I)
					{
						Vertaling.Vertalingen[I-1] = LocalVar1.Vertalingen[I-1];
					}
					break;
				}
			}
			return Result;
		}
		// Tb.Exclude();
		//------------------------------------------------------------------
		internal bool Exclude(string Tekst)
		{
			// Returns true when fExclusionChars occurs anywhere in Tekst, by comparing a window of
			// its length at every start position. Example: ExclusionChars "..." and Tekst
			// "Save..." give Hss0 = 7 - 3 + 1 = 5 start positions, and the window at position 5
			// matches. An empty ExclusionChars gives false, and so does a Tekst that is null or
			// shorter than it, because then Hss0 is below 1.
			int I = 0;
			int Hss0=0,Hss1=0;
			bool Result = false;
			Result = false;
			if ((fExclusionChars != null ? fExclusionChars.Length : 0) > 0) 
			{
				Hss0 = (Tekst!=null?Tekst.Length:0) - (fExclusionChars != null ? fExclusionChars.Length : 0) + 1; Hss1 = 1;
				if (!(Hss0 < Hss1))
					for(I = (Hss1); I <= Hss0; ++I)
				{
					if (System.String.CompareOrdinal(Tekst.Substring(I - 1, fExclusionChars.Length), fExclusionChars) == 0) 
					{
						Result = true;
						break;
					}
				}
			}
			return Result;
		}
		// Tb.LeesStrings();
		//------------------------------------------------------------------
		internal void LeesStrings()
		{
			// Fills a fresh StringLijst with every record from the Strings heading to the end of
			// the file, so string number N is the (N+1)th record after the heading. If the section
			// is not found, the list stays empty but non-null, and GetString will not call this
			// method again.
			Text T = default(Text);
			TVertaling Vertaling = null;
			StringLijst = new Borland.Vcl.TList();
			Borland.Delphi.Units.System.AssignFile(ref T, fPathTaalStr + FTranslationFile);
			try 
			{
				if (LangUtils.Units.LangUtils.ZoekSectie(ref T,-1,"Strings")) 
				{
					while(!(T.Eof()))
					{
						Vertaling = LangUtils.Units.LangUtils.LeesVertaling(ref T);
						StringLijst.Add(Vertaling);
					}
				}
				else 
				{
					Borland.Vcl.Units.Dialogs.ShowMessage("Problem while trying to acces the translation file\n\r" + fPathTaalStr + FTranslationFile);
				}
			}
			finally
			{
				// Closing in finally releases the file even when reading a record throws.
				Borland.Delphi.Units.System.CloseFile(T);
			}
		}
		// Tb.LeesAlleVertalingen();
		//------------------------------------------------------------------
		internal void LeesAlleVertalingen()
		{
			// Appends every record of the whole file, across all sections, to AlleVertalingen.
			// Records that LeesVertaling reports as not found are dropped, and so are records with
			// an empty language-1 text, since those could never match a text lookup. A missing
			// file leaves the list untouched. The list is not cleared here; Execute clears it
			// before calling when a reload is asked for.
			Text T = default(Text);
			bool Gevonden = false;
			TVertaling VertalingLokaal = null;
			if (Borland.Vcl.Units.SysUtils.FileExists(fPathTaalStr + FTranslationFile)) 
			{
				Borland.Delphi.Units.System.AssignFile(ref T, fPathTaalStr + FTranslationFile);
				Borland.Delphi.Units.System.Reset(T);
				try 
				{
					while(!(T.Eof()))
					{
						VertalingLokaal = LangUtils.Units.LangUtils.LeesVertaling(ref T, ref Gevonden);
						if ((Gevonden) && !System.String.IsNullOrEmpty(VertalingLokaal.Vertalingen[1-1]))
						{
							AlleVertalingen.Add(VertalingLokaal);
						}
					}
				}
				finally
				{
					Borland.Delphi.Units.System.CloseFile(T);
				}
			}
		}
		// Tb.SetVertalingLabel();
		//------------------------------------------------------------------
		internal void SetVertalingLabel(TVertaling Vertaling,TLabel Comp)
		{
			// A Caption record sets the caption and a Hint record sets the hint; any other type
			// leaves the label unchanged. The setters for panels, static texts, group boxes,
			// buttons, speed buttons, radio buttons and check boxes below follow the same pattern.
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Hint") == 0) 
			{
				{
					((Borland.Vcl.TControl) Comp).Hint = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
		}
		// Tb.SetVertalingPanel();
		//------------------------------------------------------------------
		internal void SetVertalingPanel(TVertaling Vertaling,TPanel Comp)
		{
			// Same Caption and Hint handling as for labels.
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Hint") == 0) 
			{
				{
					((Borland.Vcl.TControl) Comp).Hint = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
		}
		// Tb.SetVertalingStaticText();
		//------------------------------------------------------------------
		internal void SetVertalingStaticText(TVertaling Vertaling,TStaticText Comp)
		{
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Hint") == 0) 
			{
				{
					((Borland.Vcl.TControl) Comp).Hint = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
		}
		// Tb.SetVertalingGroupBox();
		//------------------------------------------------------------------
		internal void SetVertalingGroupBox(TVertaling Vertaling,TGroupBox Comp)
		{
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Hint") == 0) 
			{
				{
					((Borland.Vcl.TControl) Comp).Hint = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
		}
		// Tb.SetVertalingRadioGroup();
		//------------------------------------------------------------------
		internal void SetVertalingRadioGroup(TVertaling Vertaling,TRadioGroup Comp)
		{
			int I = 0;
			int ItemIndexTijdelijk = 0;
			// ItemIndex is saved first because the item list is edited below. It is restored as a
			// number, so after items have moved it may point at a different text.
			ItemIndexTijdelijk = Comp.ItemIndex;
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Hint") == 0) 
			{
				{
					((Borland.Vcl.TControl) Comp).Hint = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
			// Removes one occurrence of each of the record's ten texts, whatever the record type,
			// so the item is taken out in whichever language it now shows.
			for(I = 1; I <= 10; ++I)
			{
				if (Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]) > -1)
				{
					Comp.Items.Delete(Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]));
				}
			}
			// Only an Item record adds its text back, in the current language and at the end of
			// the list. Example: items Ja, Nee with a record Ja/Yes and language 2 become Nee,
			// Yes.
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Item") == 0) 
			{
				{
					Comp.Items.Add(Vertaling.Vertalingen[fTaalNummer-1]);
				}
			}
			Comp.ItemIndex = ItemIndexTijdelijk;
		}
		// Tb.SetVertalingTabSheet();
		//------------------------------------------------------------------
		internal void SetVertalingTabSheet(TVertaling Vertaling,TTabSheet Comp)
		{
			// Only Caption records apply to a tab sheet; a Hint record changes nothing here.
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
		}
		// Tb.SetVertalingToolButton();
		//------------------------------------------------------------------
		internal void SetVertalingToolButton(TVertaling Vertaling,TToolButton Comp)
		{
			// Same Caption and Hint handling as for labels.
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Hint") == 0) 
			{
				{
					((Borland.Vcl.TControl) Comp).Hint = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
		}
		// Tb.SetVertalingMenuItem();
		//------------------------------------------------------------------
		internal void SetVertalingMenuItem(TVertaling Vertaling,TMenuItem Comp)
		{
			// Menu items take only Caption records.
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
		}
		// Tb.SetVertalingButton();
		//------------------------------------------------------------------
		internal void SetVertalingButton(TVertaling Vertaling,TButton Comp)
		{
			// Same Caption and Hint handling as for labels.
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Hint") == 0) 
			{
				{
					((Borland.Vcl.TControl) Comp).Hint = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
		}
		// Tb.SetVertalingSpeedButton();
		//------------------------------------------------------------------
		internal void SetVertalingSpeedButton(TVertaling Vertaling,TSpeedButton Comp)
		{
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Hint") == 0) 
			{
				{
					((Borland.Vcl.TControl) Comp).Hint = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
		}
		// Tb.SetVertalingRadioButton();
		//------------------------------------------------------------------
		internal void SetVertalingRadioButton(TVertaling Vertaling,TRadioButton Comp)
		{
			// Same Caption and Hint handling as for labels.
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Hint") == 0) 
			{
				{
					((Borland.Vcl.TControl) Comp).Hint = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
		}
		// Tb.SetVertalingCheckBox();
		//------------------------------------------------------------------
		internal void SetVertalingCheckBox(TVertaling Vertaling,TCheckBox Comp)
		{
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Hint") == 0) 
			{
				{
					((Borland.Vcl.TControl) Comp).Hint = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
		}
		// Tb.SetVertalingDBCheckBox();
		//------------------------------------------------------------------
		internal void SetVertalingDBCheckBox(TVertaling Vertaling,TDBCheckBox Comp)
		{
			// Same Caption and Hint handling as for labels.
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Hint") == 0) 
			{
				{
					((Borland.Vcl.TControl) Comp).Hint = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
		}
		// Tb.SetVertalingForm();
		//------------------------------------------------------------------
		internal void SetVertalingForm(TVertaling Vertaling,TForm Comp)
		{
			// Reached when VertaalComponent passes the form itself; only its caption is set.
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0) 
			{
				{
					Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
				}
			}
		}
		// Tb.SetVertalingComboBox();
		//------------------------------------------------------------------
		internal void SetVertalingComboBox(TVertaling Vertaling,TComboBox Comp)
		{
			int I = 0;
			int ItemIndexTijdelijk = 0;
			// Same remove-and-append as for the radio group, but without Caption or Hint handling:
			// a combo box only takes Item records.
			ItemIndexTijdelijk = Comp.ItemIndex;
			for(I = 1; I <= 10; ++I)
			{
				if (Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]) > -1)
				{
					Comp.Items.Delete(Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]));
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Item") == 0) 
			{
				{
					Comp.Items.Add(Vertaling.Vertalingen[fTaalNummer-1]);
				}
			}
			Comp.ItemIndex = ItemIndexTijdelijk;
		}
		// Tb.SetVertalingDBComboBox();
		//------------------------------------------------------------------
		internal void SetVertalingDBComboBox(TVertaling Vertaling,TDBComboBox Comp)
		{
			int I = 0;
			int ItemIndexTijdelijk = 0;
			// Same item handling as for the combo box.
			ItemIndexTijdelijk = Comp.ItemIndex;
			for(I = 1; I <= 10; ++I)
			{
				if (Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]) > -1)
				{
					Comp.Items.Delete(Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]));
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Item") == 0) 
			{
				{
					Comp.Items.Add(Vertaling.Vertalingen[fTaalNummer-1]);
				}
			}
			Comp.ItemIndex = ItemIndexTijdelijk;
		}
		// Tb.SetVertalingListBox();
		//------------------------------------------------------------------
		internal void SetVertalingListBox(TVertaling Vertaling,TListBox Comp)
		{
			int I = 0;
			int ItemIndexTijdelijk = 0;
			// Same item handling as for the combo box; the saved ItemIndex is restored as a
			// number.
			ItemIndexTijdelijk = Comp.ItemIndex;
			for(I = 1; I <= 10; ++I)
			{
				if (Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]) > -1)
				{
					Comp.Items.Delete(Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]));
				}
			}
			if (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Item") == 0) 
			{
				{
					Comp.Items.Add(Vertaling.Vertalingen[fTaalNummer-1]);
				}
			}
			Comp.ItemIndex = ItemIndexTijdelijk;
		}
		//------------------------------------------------------------------
		//   Schrijfprocedures
		//------------------------------------------------------------------
		// Tb.SetContainStrings();
		//------------------------------------------------------------------
		internal void SetContainStrings(bool Value)
		{
			// Only the flag changes; a StringLijst that is already cached stays and is reused if
			// the flag is set again.
			fContainStrings = Value;
		}
		// Tb.SetOnlyPositiveTag();
		//------------------------------------------------------------------
		internal void SetOnlyPositiveTag(bool Value)
		{
			FOnlyPositiveTag = Value;
		}
		// Tb.SetOnFormTranslated();
		//------------------------------------------------------------------
		internal void SetOnFormTranslated(TOnFormTranslated Value)
		{
			// Replaces any earlier handler; only one is held.
			FOnFormTranslated = Value;
		}
		// TTaalbox.SetTranslationFile();
		//------------------------------------------------------------------
		internal void SetTranslationFile(string Value)
		{
			FTranslationFile = Value;
		}
		//------------------------------------------------------------------
		//   Leesprocedures
		//------------------------------------------------------------------
		// Tb.GetTranslationFile();
		//------------------------------------------------------------------
		internal string GetTranslationFile()
		{
			String Result = null;
			// A null or empty name reads back as the default "TaalStr.Txt".
			if (System.String.IsNullOrEmpty(FTranslationFile)) 
			{
				Result = "TaalStr.Txt";
			}
			else 
			{
				Result = FTranslationFile;
			}
			return Result;
		}

		#region VCL Composite Component
			public TTaalbox(System.ComponentModel.Component AOwner) : base()
			{
				// Registers the component with its VCL owner; Execute later treats that owner as
				// the form to translate.
				Borland.Vcl.TComponentHelper.Create(this, AOwner);
				// Creates the three lists this instance owns and frees in Dispose. StringLijst is
				// left null so it can be loaded on first use, and fTaalNummer and fPathTaalStr
				// stay unset until Execute or their setters run.
				Vertalingen = new Borland.Vcl.TList();
				AlleVertalingen = new Borland.Vcl.TList();
				IndexLijst = new Borland.Vcl.TList();
				Vertaald = false;
				fMinLength = 2;
				fContainStrings = false;
				FOnlyPositiveTag = true;
				FTranslationFile = "TaalStr.Txt";
			}

			/// <summary>
			/// public new hides Component.Dispose. Because the class lists IDisposable again, a
			/// call through an IDisposable reference maps to this method, while a call through a
			/// Component-typed reference reaches the base method.
			/// </summary>
			public new virtual void Dispose()
			{
				if ( !Disposed_ )
				{
					#region Free Owned Objects

			        Vertalingen.Free();
			        AlleVertalingen.Free();
			        IndexLijst.Free();

					#endregion

					#region Free Local Objects

					// StringLijst exists only after GetString has loaded it in ContainStrings
					// mode; the null test covers the case where it never did.
					if ( fContainStrings && (StringLijst != null) )
			             	StringLijst.Free();

					#endregion

					base.Dispose();		// let the base component know it's been disposed

					Disposed_ = true;
				}
			}


			#region Component Standard Methods

			#region Component DesignTime Only
				[System.ComponentModel.DefaultValue((short)0)] 
				[System.ComponentModel.Browsable(true)]
				public bool Design
				{ 	
					set { fDesign = value; }
					get { return fDesign; }
				}
			#endregion
			

			#region Component RunTime Only

			public void DestroyComponents()
			{
				// These runtime members forward to Borland.Vcl.TComponentHelper, which supplies
				// the VCL TComponent behaviour for this .NET component.
				Borland.Vcl.TComponentHelper.DestroyComponents(this);
			}

			public void Destroying()
			{
				Borland.Vcl.TComponentHelper.Destroying(this);
			}

			public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action)
			{
				return Borland.Vcl.TComponentHelper.ExecuteAction(this, Action);
			}

			public System.ComponentModel.Component FindComponent(string AName)
			{
				return Borland.Vcl.TComponentHelper.FindComponent(this, AName);
			}

			public void FreeNotification(System.ComponentModel.Component AComponent)
			{
				Borland.Vcl.TComponentHelper.FreeNotification(this, AComponent);
			}

			public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
			{
				Borland.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
			}

			public Borland.Vcl.TComponentEnumerator GetEnumerator()
			{
				return Borland.Vcl.TComponentHelper.GetEnumerator (this);
			}

			public virtual System.ComponentModel.Component GetParentComponent()
			{
				return Borland.Vcl.TComponentHelper.GetParentComponent( this );
			}
			
			public virtual string GetNamePath()
			{
				return Borland.Vcl.TComponentHelper.GetNamePath( this );
			}

			public virtual bool HasParent()
			{
				return Borland.Vcl.TComponentHelper.HasParent(this);
			}

			public void InsertComponent(System.ComponentModel.Component AComponent) 
			{
				Borland.Vcl.TComponentHelper.InsertComponent(this, AComponent);
			}

			public void RemoveComponent(System.ComponentModel.Component AComponent)
			{
				Borland.Vcl.TComponentHelper.RemoveComponent( this, AComponent);
			}

			public virtual void SetParentComponent(System.ComponentModel.Component Value) 
			{
				Borland.Vcl.TComponentHelper.SetParentComponent(this, Value);
			}

			public void SetSubComponent(bool IsSubComponent) 
			{
				Borland.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
			}

			public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action) 
			{
				return Borland.Vcl.TComponentHelper.UpdateAction(this, Action);
			}

			public bool IsImplementorOf(object I)
			{
				return Borland.Vcl.TComponentHelper.IsImplementorOf(this, I);
			}

			public bool ReferenceInterface(object I, Borland.Vcl.TOperation Operation)
			{
				return Borland.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
			}

	
			/// <summary>
			/// Static helpers that act on the component they are given, not on this instance.
			/// </summary>
			public static void ChangeComponentName(System.ComponentModel.Component Instance, string NewName)
			{
				Borland.Vcl.TComponentHelper.ChangeComponentName( Instance, NewName);
			}
			public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
			{
				Borland.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
			}
		#endregion

			#endregion

		#endregion


		#region Object Events

			/// <summary>
			/// Each get_/set_ pair stores one handler per event and locks on this instance through
			/// MethodImplOptions.Synchronized.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public TOnFindStringEvent get_OnFindString()
			{
				return fOnFindString;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnFindString(TOnFindStringEvent Value)
			{
				fOnFindString = Value;
			}

			public event TOnFindStringEvent OnFindString
			{
				// add replaces the stored handler instead of combining delegates, so a second
				// subscriber displaces the first.
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { set_OnFindString(value); }
				// remove clears the handler only when the same delegate is passed; removing any
				// other delegate does nothing.
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { if (fOnFindString == value) set_OnFindString(null); }
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public TOnTranslateComponentEvent get_OnTranslateComponent()
			{
				return fOnTranslateComponent;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnTranslateComponent(TOnTranslateComponentEvent Value)
			{
				fOnTranslateComponent = Value;
			}

			public event TOnTranslateComponentEvent OnTranslateComponent
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { set_OnTranslateComponent(value); }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { if (fOnTranslateComponent == value) set_OnTranslateComponent(null); }
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public TOnProcessNewComponentEvent get_OnProcessNewComponent()
			{
				return fOnProcessNewComponent;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnProcessNewComponent(TOnProcessNewComponentEvent Value)
			{
				fOnProcessNewComponent = Value;
			}

			public event TOnProcessNewComponentEvent OnProcessNewComponent
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { set_OnProcessNewComponent(value); }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { if (fOnProcessNewComponent == value) set_OnProcessNewComponent(null); }
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public TOnFormTranslated get_OnFormTranslated()
			{
				return FOnFormTranslated;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnFormTranslated(TOnFormTranslated Value)
			{
				// Routed through SetOnFormTranslated, which stores the value in FOnFormTranslated.
				SetOnFormTranslated(Value);
			}

			public event TOnFormTranslated OnFormTranslated
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { set_OnFormTranslated(value); }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { if (FOnFormTranslated == value) set_OnFormTranslated(null); }
			}

		#endregion


		#region Published Properties

			[System.ComponentModel.Browsable(true)]
			public string ExclusionChars
			{
				set { fExclusionChars = value; }
				get { return fExclusionChars; }
			}

			[System.ComponentModel.DefaultValue(2)]
			[System.ComponentModel.Browsable(true)]
			public int MinLength 
			{
				set { fMinLength = value; }
				get { return fMinLength; }
			}

			[System.ComponentModel.DefaultValue((short)0)]
			[System.ComponentModel.Browsable(true)]
			public bool ContainStrings 
			{
				set { SetContainStrings(value); }
				get { return fContainStrings; }
			}

			[System.ComponentModel.DefaultValue((short)(-1))]
			[System.ComponentModel.Browsable(true)]
			public bool OnlyPositiveTag 
			{
				set { SetOnlyPositiveTag(value); }
				get { return FOnlyPositiveTag; }
			}

			[System.ComponentModel.Browsable(true)]
			public string TranslationFile 
			{
				// Reads go through GetTranslationFile and its default; writes store the value as
				// given.
				set {SetTranslationFile(value); }
				get { return GetTranslationFile(); }
			}

		#endregion

		#region Public Methods

		//------------------------------------------------------------------
			// Tb.AnsiBytes();
		//------------------------------------------------------------------
		private static byte[] AnsiBytes(string Tekst)
		{
			// Encodes with Encoding.Default, the system ANSI code page on .NET Framework; null and
			// empty text both give null data.
			if ((Tekst != null ? Tekst.Length : 0) == 0)
				return null;
			return System.Text.Encoding.Default.GetBytes(Tekst);
		}
		//------------------------------------------------------------------
			// Tb.AnsiText();
		//------------------------------------------------------------------
		private static string AnsiText(byte[] Data)
		{
			// Inverse of AnsiBytes; null or empty data gives "", so callers can compare the result
			// without null checks.
			if ((Data != null ? Data.Length : 0) == 0)
				return "";
			return System.Text.Encoding.Default.GetString(Data);
		}
		//------------------------------------------------------------------
			// Tb.AnsiCopy();
		//------------------------------------------------------------------
		private static byte[] AnsiCopy(byte[] Data, int Index, int Count)
		{
			// Byte counterpart of a 1-based Copy: an Index below 1 is raised to 1, Count is cut to
			// the bytes that remain, and a result with no bytes is null. Example: with 5 bytes,
			// Index 4 and Count 10, Count becomes 5 - 4 + 1 = 2, giving bytes 4 and 5.
			int Lengte = Data != null ? Data.Length : 0;
			if (Index < 1)
				Index = 1;
			if (Count > Lengte - Index + 1)
				Count = Lengte - Index + 1;
			if (Count <= 0)
				return null;
			byte[] Result = new byte[Count];
			Array.Copy(Data, Index - 1, Result, 0, Count);
			return Result;
		}
		//------------------------------------------------------------------
			// Tb.AnsiConcat();
		//------------------------------------------------------------------
		private static byte[] AnsiConcat(byte[] Links, byte[] Rechts)
		{
			// Joins two byte arrays and treats null as empty; two empty inputs give null, which
			// keeps the null-for-empty rule of AnsiBytes.
			int LengteLinks = Links != null ? Links.Length : 0;
			int LengteRechts = Rechts != null ? Rechts.Length : 0;
			if (LengteLinks + LengteRechts == 0)
				return null;
			byte[] Result = new byte[LengteLinks + LengteRechts];
			if (LengteLinks > 0)
				Array.Copy(Links, 0, Result, 0, LengteLinks);
			if (LengteRechts > 0)
				Array.Copy(Rechts, 0, Result, LengteLinks, LengteRechts);
			return Result;
		}
		//------------------------------------------------------------------
			// Tb.GetString();
		//------------------------------------------------------------------
		public AnsiString GetString(int Nummer)
		{
			// In ContainStrings mode the strings come from StringLijst, which is loaded on the
			// first call; otherwise the file is reopened and scanned on every call.
			AnsiString ResultJob = new AnsiString();
			Text T = default(Text);
			TVertaling Vertaling = null;
			int I = 0;
			int J = 0;
			if (fContainStrings && (StringLijst == null))
			{
				LeesStrings();
			}
			//-----------------------------------------
			if (fContainStrings) //We halen de strings uit de unit.
			{
				// Nummer is a 0-based index into StringLijst; outside 0..Count-1 the message
				// states how many strings exist, and the result has null data.
				if (Language.Units.Language.IsInInterval(Nummer,0,StringLijst.Count - 1)) 
				{
					Vertaling = StringLijst[Nummer] as LangUtils.TVertaling;
					if (Language.Units.Language.IsInInterval(fTaalNummer,1,10)) 
					{
						ResultJob.Data = AnsiBytes(Vertaling.Vertalingen[fTaalNummer - 1]);
						// A text stored in double quotes has them stripped, and each doubled quote
						// inside becomes a single one. Example: "Say ""hi""" becomes Say ""hi"",
						// then Say "hi"", then Say "hi".
						if ( ( ResultJob.Data != null ? ResultJob.Data.Length : 0 ) > 0 
						&& ResultJob.Data[0] == '"' && ResultJob.Data[( ResultJob.Data != null ? ResultJob.Data.Length : 0 ) - 1] == '"' ) //Kijken ob de " aan het begin en eind verwijderd moeten worden.
						{
							// Copying from byte 2 with a length of Length - 2 drops the first and
							// last byte; a lone quote of length 1 gives a Count of -1 and so null
							// data.
							ResultJob.Data = AnsiCopy(ResultJob.Data, 2, ( ResultJob.Data != null ? ResultJob.Data.Length : 0 ) - 2);
							while (Borland.Delphi.Units.System.Pos("\"\"", AnsiText(ResultJob.Data)) != 0)
							{
								// Keeps the bytes before the pair and everything from its second
								// quote on, so each pass drops one quote; Pos is 1-based, as
								// AnsiCopy expects.
								ResultJob.Data = AnsiConcat(AnsiCopy(ResultJob.Data, 1, Borland.Delphi.Units.System.Pos("\"\"", AnsiText(ResultJob.Data)) - 1), AnsiCopy(ResultJob.Data, Borland.Delphi.Units.System.Pos("\"\"", AnsiText(ResultJob.Data)) + 1, ( ResultJob.Data != null ? ResultJob.Data.Length : 0 ) - Borland.Delphi.Units.System.Pos("\"\"", AnsiText(ResultJob.Data))));
							}
						}
						// The handler may replace the text; it runs after the quote handling, so
						// it sees the unquoted text.
						if (fOnFindString != null)
							fOnFindString(this,Nummer, ref ResultJob);
					}
					else 
					{
						Borland.Vcl.Units.Dialogs.ShowMessage("Language number is invalid : " + Borland.Vcl.Units.SysUtils.IntToStr(fTaalNummer) + " (1 - " + Borland.Vcl.Units.SysUtils.IntToStr(10) + ")");
						ResultJob.Data = null;
					}
				}
				else 
				{
					Borland.Vcl.Units.Dialogs.ShowMessage("Invalid language file. You probably need an update.\n\r"
					+ Borland.Vcl.Units.SysUtils.Format("String number %d is required, but only %d strings available.",
					new object[] { Nummer, StringLijst.Count }));
					ResultJob.Data = null;
				}
			}
			else 
			{
				// Uncached path: the loop reads Nummer + 1 records after the section heading and
				// keeps the last one, so Nummer 0 gives the first record. The text is taken as
				// read, without the quote handling above.
				Borland.Delphi.Units.System.AssignFile(ref T, fPathTaalStr + FTranslationFile);
				try 
				{
					if (LangUtils.Units.LangUtils.ZoekSectie(ref T,-1,"Strings")) 
					{
						for(I = 0, J = Nummer; I <= J; ++I)
						{
							Vertaling = LangUtils.Units.LangUtils.LeesVertaling(ref T);
						}
						ResultJob.Data = AnsiBytes(Vertaling.Vertalingen[fTaalNummer-1]);
						if (fOnFindString != null)
							fOnFindString(this,Nummer, ref ResultJob);
					}
					else 
					{
						Borland.Vcl.Units.Dialogs.ShowMessage("Problem while trying to acces the translationfile.\n\r" + fPathTaalStr + FTranslationFile);
					}
				}
				finally
				{
					Borland.Delphi.Units.System.CloseFile(T);
				}
			}
			return ResultJob;
		}
		//------------------------------------------------------------------
			// Tb.GetString();
		//------------------------------------------------------------------
		public AnsiString GetString(int Nummer, byte TaalNummer)
		{
			// Like GetString(int), but for the language given by TaalNummer instead of the current
			// one, and fTaalNummer is left unchanged. Unlike the other overload, its cached path
			// strips no quotes and falls back to the language-1 text.
			AnsiString Result = new AnsiString();
			Text T = default(Text);
			TVertaling Vertaling = null;
			int I = 0;
			int J = 0;
			if (fContainStrings && (StringLijst == null))
			{
				LeesStrings();
			}
			//-----------------------------------------
			if (fContainStrings) //We halen de strings uit de unit.
			{
				// The string number and the language number are range checked as in
				// GetString(int): an out-of-range value shows a message and returns empty data.
				if (!Language.Units.Language.IsInInterval(Nummer,0,StringLijst.Count - 1))
				{
					Borland.Vcl.Units.Dialogs.ShowMessage("Invalid language file. You probably need an update.\n\r"
					+ Borland.Vcl.Units.SysUtils.Format("String number %d is required, but only %d strings available.",
					new object[] { Nummer, StringLijst.Count }));
					Result.Data = null;
					return Result;
				}
				if (!Language.Units.Language.IsInInterval(TaalNummer,1,10))
				{
					Borland.Vcl.Units.Dialogs.ShowMessage("Language number is invalid : " + Borland.Vcl.Units.SysUtils.IntToStr(TaalNummer) + " (1 - " + Borland.Vcl.Units.SysUtils.IntToStr(10) + ")");
					Result.Data = null;
					return Result;
				}
				Vertaling = StringLijst[Nummer] as LangUtils.TVertaling;
				Result.Data = AnsiBytes(Vertaling.Vertalingen[TaalNummer - 1]);
				// An empty text in the requested language falls back to language 1. Example:
				// TaalNummer 3 with an empty slot 3 returns slot 1; AnsiBytes gave null here,
				// which AnsiText turns into "" for this test.
				if (System.String.CompareOrdinal(AnsiText(Result.Data), "") == 0) 
				{
					{
						Result.Data = AnsiBytes(Vertaling.Vertalingen[1-1]);
					}
				}
				if (fOnFindString != null)
					fOnFindString(this,Nummer, ref Result);
			}
			else 
			{
				Borland.Delphi.Units.System.AssignFile(ref T, fPathTaalStr + FTranslationFile);
				try 
				{
					if (LangUtils.Units.LangUtils.ZoekSectie(ref T,-1,"Strings")) 
					{
						// Same sequential read as in the other overload: Nummer + 1 records,
						// keeping the last; this path has no language-1 fallback.
						for(I = 0, J = Nummer; I <= J; ++I)
						{
							Vertaling = LangUtils.Units.LangUtils.LeesVertaling(ref T);
						}
						Result.Data = AnsiBytes(Vertaling.Vertalingen[TaalNummer-1]);
						if (fOnFindString != null)
							fOnFindString(this,Nummer, ref Result);
					}
					else 
					{
						Borland.Vcl.Units.Dialogs.ShowMessage("Problem while trying to acces the translationfile\n\r" + fPathTaalStr + FTranslationFile);
					}
				}
				finally
				{
					Borland.Delphi.Units.System.CloseFile(T);
				}
			}
			return Result;
		}
		//------------------------------------------------------------------
			// Tb.GetLanguageNumber();
		//------------------------------------------------------------------
		public byte GetLanguageNumber()
		{
			byte result;
			// 0 until SetLanguageNumber or Execute has run.
			result = fTaalNummer;
			return result;
		}
		//------------------------------------------------------------------
			// Tb.SetLanguageNumber();
		//------------------------------------------------------------------
		public void SetLanguageNumber(byte Value)
		{
			// Any value outside 1..10, such as 0 or 11, selects language 1 instead of failing, so
			// after this call Vertalingen[fTaalNummer-1] stays in range.
			if (Language.Units.Language.IsInInterval(Value,1,10)) 
			{
				fTaalNummer = Value;
			}
			else 
			{
				fTaalNummer = 1;
			}
		}
		//------------------------------------------------------------------
			// Tb.SetPathTaalBestand();
		//------------------------------------------------------------------
		public void SetPathTaalBestand(string Value)
		{
			// Stored as given and joined directly to the file name in every read.
			fPathTaalStr = Value;
		}
		//------------------------------------------------------------------
			// Tb.Execute();
		//------------------------------------------------------------------
		/// <summary>
		/// Translates the owner form into language Taal (outside 1 to 10: language 1) from the
		/// translation file in folder Pad. Captions are found by component name among the Caption
		/// records of the form's section, else by their language-1 text anywhere in the file; hints
		/// and list items by their text. Herladen rereads the whole file instead of keeping the copy
		/// an earlier call read.
		/// </summary>
		public void Execute(byte Taal, bool Herladen, string Pad)
		{
			Text T = default(Text);
			TVertaling Vertaling = null;
			bool Gevonden = false;
			int I = 0;
			// The language and path are stored before the owner check, so they stay in effect even
			// when the owner is not a form and nothing is translated.
			TForm Form = Borland.Vcl.TComponentHelper.get_Owner(this) as TForm;
			SetLanguageNumber(Taal);
			SetPathTaalBestand(Pad);
			if (Form == null)
				return;
			// The form's section runs up to the first line that is no record.
			Vertalingen.Clear();
			Borland.Delphi.Units.System.AssignFile(ref T, fPathTaalStr + FTranslationFile);
			try
			{
				// The section is looked up by the form's Name.
				if (LangUtils.Units.LangUtils.ZoekSectie(ref T, -1, Form.Name))
				{
					Gevonden = true;
					while (Gevonden && !(T.Eof()))
					{
						Vertaling = LangUtils.Units.LangUtils.LeesVertaling(ref T, ref Gevonden);
						// Only Caption records are kept, because ZoekComponentNaam matches by name
						// alone and would otherwise hand a Hint or Item record to a caption.
						if (Gevonden && (System.String.CompareOrdinal(Vertaling.TypeVertaling, "Caption") == 0))
							Vertalingen.Add(Vertaling);
					}
				}
			}
			finally
			{
				Borland.Delphi.Units.System.CloseFile(T);
			}
			if (Herladen)
				AlleVertalingen.Clear();
			// An empty list also triggers a read, so the first Execute loads the file if it
			// exists, and a file that is missing is tried again on every call.
			if (AlleVertalingen.Count == 0)
				LeesAlleVertalingen();
			// The form itself is translated first, then each component it owns in Components
			// order; this loop does not visit components owned by those components.
			VertaalComponent(Form);
			for (I = 0; I < Borland.Vcl.TComponentHelper.get_ComponentCount(Form); ++I)
			{
				VertaalComponent(Borland.Vcl.TComponentHelper.get_Components(Form, I));
			}
			// Set at the end of every run; the event follows, so a handler sees the finished form.
			Vertaald = true;
			if (FOnFormTranslated != null)
				FOnFormTranslated(this, Form);
		}
		// Tb.VertaalComponent();
		//------------------------------------------------------------------
		internal void VertaalComponent(System.ComponentModel.Component Comp)
		{
			TStrings Items = null;
			string[] Teksten = null;
			string Tekst = null;
			int I = 0;
			// Collects the texts to look up by type: list boxes, combo boxes and radio groups
			// contribute their items, menu items and other controls their caption, and every
			// control its hint.
			if (Comp is TListBox)
				Items = ((TListBox) Comp).Items;
			else if (Comp is TComboBox)
				Items = ((TComboBox) Comp).Items;
			else if (Comp is TRadioGroup)
				Items = ((TRadioGroup) Comp).Items;
			// List and combo boxes are left out of the caption pass, so their Caption never goes
			// through a Caption lookup.
			if (Comp is TMenuItem)
				Tekst = ((TMenuItem) Comp).Caption;
			else if ((Comp is TControl) && !(Comp is TListBox) && !(Comp is TComboBox))
				Tekst = ((TControl) Comp).Caption;
			if (Tekst != null)
			{
				// Captions try name lookup first. Tekst stays null for components that are neither
				// menu items nor controls, which skips this step, while an empty caption still
				// goes through the name lookup. When nothing is found, OnProcessNewComponent lets
				// the owner handle the component.
				if (!Vertaal(Comp, "Caption", Tekst, true) && (fOnProcessNewComponent != null))
					fOnProcessNewComponent(this, Comp);
			}
			// Hints are looked up by text only, so an empty hint, or one shorter than MinLength,
			// is never matched.
			if (Comp is TControl)
				Vertaal(Comp, "Hint", ((TControl) Comp).Hint, false);
			if (Items != null)
			{
				// The items are looked up as they stood; each one translated moves to the end.
				Teksten = new string[Items.Count];
				// The copy is needed because Vertaal deletes and appends entries in Items; walking
				// the live list would shift indexes under the loop and could reach an appended
				// translation again.
				for (I = 0; I < Teksten.Length; ++I)
					Teksten[I] = Items[I];
				for (I = 0; I < Teksten.Length; ++I)
					Vertaal(Comp, "Item", Teksten[I], false);
			}
		}
		// Tb.Vertaal();
		//------------------------------------------------------------------
		/// <summary>
		/// Finds the translation of one text of Comp (by name when OpNaam, else or then by its
		/// language-1 text if it is at least MinLength long and not excluded) and sets it, unless
		/// the text in the current language is empty. True when a translation was found.
		/// </summary>
		internal bool Vertaal(System.ComponentModel.Component Comp, string TypeVertaling, string Tekst, bool OpNaam)
		{
			TVertaling Vertaling = new TVertaling();
			bool Result = false;
			// The lookup record carries the component name for the name search and the current
			// text in slot 1 for the text search.
			Vertaling.NaamComponent = Borland.Vcl.TComponentHelper.get_Name(Comp);
			Vertaling.TypeVertaling = TypeVertaling;
			Vertaling.Vertalingen[1-1] = Tekst;
			Result = OpNaam && ZoekComponentNaam(Vertaling);
			// The text lookup runs only after a failed name search. Example with MinLength 2 and
			// ExclusionChars "...": "OK" is looked up, while "X" and "Open..." are not.
			if (!Result && (Tekst != null) && (Tekst.Length >= fMinLength) && !Exclude(Tekst))
				Result = ZoekComponentVertaling(Vertaling);
			if (Result)
			{
				if (fOnTranslateComponent != null)
					fOnTranslateComponent(this, ref Vertaling);
				// An empty slot for the current language leaves the component as it is, but the
				// result stays true, so no OnProcessNewComponent is raised for it.
				if (!System.String.IsNullOrEmpty(Vertaling.Vertalingen[fTaalNummer-1]))
					ZetVertaling(Vertaling, Comp);
			}
			return Result;
		}
		// Tb.ZetVertaling();
		//------------------------------------------------------------------
		internal void ZetVertaling(TVertaling Vertaling, System.ComponentModel.Component Comp)
		{
			// Dispatches on the first type test that matches: a component whose type derives from
			// an earlier entry uses that entry's setter, and a component of no listed type is left
			// unchanged.
			if (Comp is TLabel) SetVertalingLabel(Vertaling, (TLabel) Comp);
			else if (Comp is TPanel) SetVertalingPanel(Vertaling, (TPanel) Comp);
			else if (Comp is TStaticText) SetVertalingStaticText(Vertaling, (TStaticText) Comp);
			else if (Comp is TGroupBox) SetVertalingGroupBox(Vertaling, (TGroupBox) Comp);
			else if (Comp is TRadioGroup) SetVertalingRadioGroup(Vertaling, (TRadioGroup) Comp);
			else if (Comp is TTabSheet) SetVertalingTabSheet(Vertaling, (TTabSheet) Comp);
			else if (Comp is TToolButton) SetVertalingToolButton(Vertaling, (TToolButton) Comp);
			else if (Comp is TMenuItem) SetVertalingMenuItem(Vertaling, (TMenuItem) Comp);
			else if (Comp is TButton) SetVertalingButton(Vertaling, (TButton) Comp);
			else if (Comp is TSpeedButton) SetVertalingSpeedButton(Vertaling, (TSpeedButton) Comp);
			else if (Comp is TRadioButton) SetVertalingRadioButton(Vertaling, (TRadioButton) Comp);
			else if (Comp is TDBCheckBox) SetVertalingDBCheckBox(Vertaling, (TDBCheckBox) Comp);
			else if (Comp is TCheckBox) SetVertalingCheckBox(Vertaling, (TCheckBox) Comp);
			else if (Comp is TForm) SetVertalingForm(Vertaling, (TForm) Comp);
			else if (Comp is TDBComboBox) SetVertalingDBComboBox(Vertaling, (TDBComboBox) Comp);
			else if (Comp is TComboBox) SetVertalingComboBox(Vertaling, (TComboBox) Comp);
			else if (Comp is TListBox) SetVertalingListBox(Vertaling, (TListBox) Comp);
		}
		#endregion

		static TTaalbox()
		{
			// Runs the type initializer of Language.Units.Language before TTaalbox is first used,
			// so the static members that IsInInterval and the other calls belong to are
			// initialized.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor (typeof (Language.Units.Language).TypeHandle);
		}

	} // class TTaalbox
} // end namespace
