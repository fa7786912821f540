/*
 * Serializable container pairing a language name and version with a hashtable of texts.
 */
using System;
using System.Collections;
using System.Windows.Forms;
namespace AnalizaSprzedazy
{
	[Serializable]
	public class ASLangClass
	{
		public string language;
		public string version;
		public Hashtable texts;
		public string __programOwnerExportName = "AnalizaSprzedazy";
	}
}
