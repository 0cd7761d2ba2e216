// Stand-in for the VCL for .NET form streaming: reads a form's layout, a Delphi text form file (.nfm) embedded
// in the form's assembly, creates its components, fills the form's fields of the same names, sets the
// properties and joins the events to the form's methods by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Borland.Vcl
{
	/// <summary>
	/// Reads a Delphi text form layout embedded in the form's assembly into a live form. ReadForm
	/// picks the .nfm whose root class matches the form's type. ReadObject then walks the tokens
	/// Next produces: it creates each nested object with the form as owner, puts it in the form's
	/// field of that name, and sets its properties through reflection. Events are bound to form
	/// methods by name.
	/// </summary>
	internal class TNfmReader
	{
		private const BindingFlags AnyInstance = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		private readonly string FText;
		private readonly string FSource;
		private readonly TCustomForm FRoot;
		private int FPos;
		private string FToken;
		private bool FIsString;

		private TNfmReader(string Text, string Source, TCustomForm Root)
		{
			FText = Text;
			FSource = Source;
			FRoot = Root;
			Next();
		}

		/// <summary>Finds the .nfm whose root object is of the form's class and reads it into the form.</summary>
		public static void ReadForm(TCustomForm Form)
		{
			Assembly Asm = Form.GetType().Assembly;
			foreach (string Resource in Asm.GetManifestResourceNames().Where(N => N.EndsWith(".nfm", StringComparison.OrdinalIgnoreCase)))
			{
				string Text;
				using (StreamReader Reader = new StreamReader(Asm.GetManifestResourceStream(Resource), Encoding.UTF8))
					Text = Reader.ReadToEnd();
				TNfmReader Nfm = new TNfmReader(Text, Resource, Form);
				Nfm.Next();
				Nfm.Next();
				Nfm.Next();
				if (Nfm.FToken == Form.GetType().Name)
				{
					new TNfmReader(Text, Resource, Form).ReadObject(Form, null);
					return;
				}
			}
			throw new InvalidOperationException("No .nfm layout for " + Form.GetType().Name + " in " + Asm.GetName().Name);
		}

		private Exception Error(string Message) { return new FormatException(FSource + " at " + FPos + ": " + Message); }

		private void Next()
		{
			while (FPos < FText.Length && char.IsWhiteSpace(FText[FPos]))
				FPos++;
			FIsString = false;
			if (FPos >= FText.Length) { FToken = null; return; }
			int Start = FPos;
			char C = FText[FPos];
			if (C == '\'' || C == '#')
			{
				StringBuilder S = new StringBuilder();
				// Quoted parts and #code characters join only while they touch. A long string
				// split into parts joined by + is not joined here, unlike the VCL's reader, which
				// concatenates them.
				while (FPos < FText.Length && (FText[FPos] == '\'' || FText[FPos] == '#'))
				{
					if (FText[FPos] == '#')
					{
						int From = ++FPos;
						while (FPos < FText.Length && char.IsDigit(FText[FPos])) FPos++;
						S.Append((char)int.Parse(FText.Substring(From, FPos - From)));
						continue;
					}
					FPos++;
					while (true)
					{
						if (FPos >= FText.Length) throw Error("unterminated string");
						if (FText[FPos] == '\'')
						{
							if (FPos + 1 < FText.Length && FText[FPos + 1] == '\'') { S.Append('\''); FPos += 2; continue; }
							FPos++;
							break;
						}
						S.Append(FText[FPos++]);
					}
				}
				FToken = S.ToString();
				FIsString = true;
			}
			else if (char.IsLetterOrDigit(C) || C == '_' || C == '-' || C == '.')
			{
				FPos++;
				while (FPos < FText.Length && (char.IsLetterOrDigit(FText[FPos]) || FText[FPos] == '_' || FText[FPos] == '.'))
					FPos++;
				FToken = FText.Substring(Start, FPos - Start);
			}
			else if (C == '{')
			{
				FPos = FText.IndexOf('}', FPos) + 1;
				if (FPos == 0) throw Error("unterminated binary data");
				FToken = FText.Substring(Start, FPos - Start);
			}
			else
			{
				FPos++;
				FToken = C.ToString();
			}
		}

		private void Expect(string Token)
		{
			if (FIsString || FToken != Token) throw Error("'" + Token + "' expected, found '" + FToken + "'");
			Next();
		}

		/// <summary>object Name: TClass, its properties, its child objects, end.</summary>
		private void ReadObject(Component Instance, Component Parent)
		{
			if (FToken != "object") throw Error("object expected");
			Next();
			string Name = FToken;
			Next();
			Expect(":");
			string ClassName = FToken;
			Next();
			if (Instance == null)
				Instance = CreateComponent(Name, ClassName, Parent);
			SetName(Instance, Name);
			while (FToken != "end")
			{
				if (FToken == null) throw Error("end expected");
				if (!FIsString && FToken == "object")
				{
					ReadObject(null, Instance);
					continue;
				}
				string Property = FToken;
				Next();
				Expect("=");
				SetProperty(Instance, Property, ReadValue());
			}
			Next();
		}

		private static void SetName(Component Instance, string Name)
		{
			if (Instance is TControl Control)
				Control.Name = Name;
			else
				TComponentHelper.ChangeComponentName(Instance, Name);
		}

		/// <summary>Creates a child owned by the form, puts it in its parent and in the form's field of its name.</summary>
		private Component CreateComponent(string Name, string ClassName, Component Parent)
		{
			FieldInfo Field = FRoot.GetType().GetField(Name, AnyInstance);
			Type Type = Field != null && Field.FieldType.Name == ClassName ? Field.FieldType : FindType(ClassName);
			if (Type == null) throw Error("class " + ClassName + " not found");
			Component Instance = (Component)Activator.CreateInstance(Type, new object[] { FRoot });
			if (Instance is TControl Control && Parent is TWinControl WinControl)
				Control.Parent = WinControl;
			Field?.SetValue(FRoot, Instance);
			return Instance;
		}

		private static Type FindType(string ClassName)
		{
			Type Own = typeof(TControl).Assembly.GetType("Borland.Vcl." + ClassName);
			if (Own != null)
				return Own;
			foreach (Assembly Asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] Types;
				try { Types = Asm.GetTypes(); }
				catch (ReflectionTypeLoadException E) { Types = E.Types.Where(T => T != null).ToArray(); }
				Type Found = Types.FirstOrDefault(T => T.Name == ClassName && typeof(Component).IsAssignableFrom(T));
				if (Found != null)
					return Found;
			}
			return null;
		}

		/// <summary>A value: a string, number or identifier, or a list (..).</summary>
		private object ReadValue()
		{
			if (FIsString)
			{
				string S = FToken;
				Next();
				return S;
			}
			// Only lists in ( ) are read. A set in [ ] or a collection in < > is not read here,
			// unlike the VCL, which reads both.
			if (FToken == "(")
			{
				List<object> Items = new List<object>();
				Next();
				while (FIsString || FToken != ")")
				{
					if (FToken == null) throw Error(") expected");
					if (!FIsString && FToken == ",") { Next(); continue; }
					Items.Add(ReadValue());
				}
				Next();
				return Items;
			}
			string Token = FToken;
			Next();
			return new TNfmIdent(Token);
		}

		private void SetProperty(object Target, string Path, object Value)
		{
			string[] Parts = Path.Split('.');
			for (int I = 0; I < Parts.Length - 1; I++)
				Target = Member(Target, Parts[I]).GetValue(Target);
			string Name = Parts[Parts.Length - 1];
			if (Target is TStrings Strings && Name == "Strings")
			{
				Strings.Clear();
				foreach (object Item in (List<object>)Value)
					Strings.Add(Item.ToString());
				return;
			}
			EventInfo Event = Target.GetType().GetEvent(Name);
			if (Event != null)
			{
				MethodInfo Handler = FRoot.GetType().GetMethod(Value.ToString(), AnyInstance);
				if (Handler == null) throw Error("method " + Value + " not found in " + FRoot.GetType().Name);
				Event.AddEventHandler(Target, Delegate.CreateDelegate(Event.EventHandlerType, FRoot, Handler));
				return;
			}
			PropertyInfo Property = Member(Target, Name);
			Property.SetValue(Target, Convert(Value, Property.PropertyType));
		}

		private PropertyInfo Member(object Target, string Name)
		{
			PropertyInfo Property = Target.GetType().GetProperty(Name, BindingFlags.Public | BindingFlags.Instance);
			if (Property == null) throw Error(Target.GetType().Name + " has no property " + Name);
			return Property;
		}

		private object Convert(object Value, Type Type)
		{
			if (Type == typeof(string))
				return Value.ToString();
			if (Type == typeof(bool))
				return string.Equals(Value.ToString(), "True", StringComparison.OrdinalIgnoreCase);
			if (Type.IsEnum)
				return Enum.Parse(Type, Value.ToString(), true);
			return System.Convert.ChangeType(Value.ToString(), Type, System.Globalization.CultureInfo.InvariantCulture);
		}

		private class TNfmIdent
		{
			private readonly string FName;
			public TNfmIdent(string Name) { FName = Name; }
			public override string ToString() { return FName; }
		}
	}
}
