using System;

namespace DRAVOVIK.Serializer
{
	/// <summary>
	/// Klasse zum festlegen der Projektsprachen.
	/// </summary>
	public class ProjektSprachen
	{
		/// <summary>
		/// Kennung der CF C# Sprache.
		/// </summary>
		public const string TFC_CF_CSharp ="CFCSharp";
		/// <summary>
		/// Kennung der C# Sprache.
		/// </summary>
		public const string TFC_CSharp ="C#";
		/// <summary>
		/// Kennung der Java Sprache.
		/// </summary>
		public const string TFC_Java="Java";
		/// <summary>
		/// Schalter ob die CF C# Sprache benötigt werden soll.
		/// </summary>
		public static bool CF_CSharp = false;
		/// <summary>
		/// Schalter ob die C# Sprache benötigt werden soll.
		/// </summary>
		public static bool CSharp = true;
		/// <summary>
		/// augenblickliche Editor Sprache.
		/// </summary>
		public static EditorSprachen EditorSprache = EditorSprachen.CSharp;
		/// <summary>
		/// Schalter ob die Java Sprache benötigt werden soll.
		/// </summary>
		public static bool Java = false;
		#region Felder
		/// <summary>
		/// Soll die CF C# Sprache unterstützt werden.
		/// </summary>
		private bool  CFCS;
		/// <summary>
		/// Die gewählte Editor Sprache.
		/// </summary>
		private EditorSprachen editLang=EditorSprachen.CSharp;
		/// <summary>
		/// Soll die Java Sprache unterstützt werden.
		/// </summary>
		private bool java;		
		/// <summary>
		/// Eigenschafts Feld.
		/// </summary>
		private int needed;
		/// <summary>
		/// Soll die C# Sprache unterstützt werden.
		/// </summary>
		private bool  CS = true;
		#endregion
		#region Konstuktoren
		/// <summary>
		/// Konstruktor;
		/// </summary>
		/// <param name="editlang">Editor Sprache.</param>
		/// <param name="cs">C# Sprache.</param>
		/// <param name="cf">CF C# Sprache.</param>
		/// <param name="j">Java SPrache.</param>
		private ProjektSprachen(EditorSprachen editlang,bool cs, bool cf, bool j)
		{
			this.editLang = editlang;
			this.CS = cs;
			this.CFCS = cf;
			this.java = j;
			// needed is a bit set: C# is 1, CF C# is 2 and Java is 4. For example C# with Java
			// gives 5.
			this.needed = 0;
			if( cs == true)
			{
				this.needed = this.needed | 1;
			}
			if( cf == true)
			{
				this.needed = this.needed | 2;
			}
			if( j == true)
			{
				this.needed = this.needed | 4;
			}
		}
		#endregion
		#region Methoden
		/// <summary>
		/// Initialisiert eine Instanz von ProjektSprachen;
		/// </summary>
		/// <returns>Instanz der Klasse</returns>
		public static ProjektSprachen create()
		{
			// The instance copies the static switches as they are now, and later changes to the
			// statics do not reach it.
			return new ProjektSprachen(EditorSprache,CSharp,CF_CSharp,Java);
		}
		/// <summary>
		/// Konvertiert den Aufzählungstyp EditorSprachen in die dazugehörende Zeichenkette.
		/// </summary>
		/// <param name="Sprache">Enumwert in Aufzählungstyp EditorSprachen</param>
		/// <returns>Die zum Enumwert gehörende Zeichenkette.</returns>
		public static string EnumToTFC( EditorSprachen Sprache)
		{
			// A value outside the three cases returns null.
			string Rueckgabe = null;
			switch( Sprache)
			{
				case EditorSprachen.CSharp:
					Rueckgabe = ProjektSprachen.TFC_CSharp;
					break;
				case EditorSprachen.CF_CSharp:
					Rueckgabe = ProjektSprachen.TFC_CF_CSharp;
					break;
				case EditorSprachen.Java:
					Rueckgabe = ProjektSprachen.TFC_Java;
					break;
			}
			return Rueckgabe;
		}
		/// <summary>
		/// Konvertiert eine Zeichenkette in den dazugehörenden Aufzählungstyp.
		/// </summary>
		/// <param name="Sprache">Zeichen für die zu konvertierende Enum.</param>
		/// <returns>Der Ergebniswert lt. Aufzählungstyp EditorSprachen</returns>
		public static EditorSprachen TFCToEnum( string Sprache)
		{
			EditorSprachen Rueckgabe;
			// ToUpper makes the match case-insensitive, so "c#", "java" and "cfcsharp" are all
			// accepted. A null argument throws.
			string Nachpruefen = Sprache.ToUpper();

			// The second test also compares the upper-cased input with the exact enum name text.
			if(	Nachpruefen.Equals(ProjektSprachen.TFC_CSharp.ToUpper()) ||
				Nachpruefen.Equals(EditorSprachen.CSharp.ToString()))
			{
				Rueckgabe = EditorSprachen.CSharp;
			}
			else if( Nachpruefen.Equals(ProjektSprachen.TFC_CF_CSharp.ToUpper()) ||
				Nachpruefen.Equals(EditorSprachen.CSharp.ToString()))
			{
				Rueckgabe = EditorSprachen.CF_CSharp;
			}
			else if( Nachpruefen.Equals(ProjektSprachen.TFC_Java.ToUpper())||
				Nachpruefen.Equals(EditorSprachen.CSharp.ToString()))
			{
				Rueckgabe = EditorSprachen.Java;
			}
			else
			{
				// Unknown text throws; TFCToEnumInt maps that failure to 0.
				throw new System.ArgumentException("Ungültiger Wert","Sprache");
			}
			return Rueckgabe;
		}
		/// <summary>
		/// Konvertiert eine Zeichenkette in den dazugehörenden Aufzählungstyp.
		/// </summary>
		/// <param name="Sprache">Zeichen für die zu konvertierende Enum.</param>
		/// <returns>Der Ergebniswert lt. Aufzählungstyp EditorSprachen als int.</returns>
		public static int TFCToEnumInt(string Sprache)
		{
			// Any failure, including a null argument, returns 0, which cannot be told apart from
			// an enum member whose value is 0.
			try{ return (int)ProjektSprachen.TFCToEnum(Sprache);}
			catch( Exception){ return 0;}
		}
		#endregion
		#region Eigenschaften
		/// <summary>
		/// Stellt die Eigenschaft Editor Sprache bereit.
		/// </summary>
		public EditorSprachen EditorLanguage
		{
			get
			{
				return this.editLang;
			}
		}
		/// <summary>
		/// Stellt die Eigenschaft CFCS bereit.
		/// </summary>
		public bool needCF_CSharp
		{
			get
			{
				return this.CFCS;
			}
		}
		/// <summary>
		/// Stellt die Eigenschaft CS bereit.
		/// </summary>
		public bool needCSharp
		{
			get
			{
				return this.CS;
			}
		}
		/// <summary>
		/// Stellt die Eigenschat needed bereit.
		/// </summary>
		public int neededLangs
		{
			get
			{
				return this.needed;
			}
		}
		/// <summary>
		/// Stellt die Eigenschaft java bereit.
		/// </summary>
		public bool needJava
		{
			get
			{
				return this.java;
			}
		}
		/// <summary>
		/// Stellt die Eigenschaft TFCSprache bereit.
		/// </summary>
		public string TFCSprache
		{
			get
			{
				// Only CF_CSharp has its own identifier here; any other editor language, Java
				// included, gives the C# identifier.
				string Rueckgabe = ProjektSprachen.TFC_CSharp;
				if( this.EditorLanguage == EditorSprachen.CF_CSharp)
				{
					Rueckgabe = ProjektSprachen.TFC_CF_CSharp;
				}
				return Rueckgabe;
			}
		}

		#endregion
	}
}
