/*
 * Lang holds every text the program shows, prints or exports, one public static string per text,
 * named after its Polish wording. The initial values are the built-in Polish texts. A language file
 * (*.lng, a BinaryFormatter-serialised ASLangClass) maps the same names to translated texts:
 * wczytajJezyk reads such a file, and ustawDaneTekstow copies the texts of klasaJezyka into the
 * fields, or restores the Polish ones when jezykPodstawowy is set. A few fields are not display
 * texts but keywords matched against the electronic journal and metryka.txt; they must equal what
 * the cash register prints, so a language file should only change them for a register that prints
 * in that language.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace AnalizaSprzedazy
{
	/// <summary>
	/// Keeps the program's texts in public static string fields and switches them between the
	/// built-in Polish values and a translation read from a language file. The static constructor
	/// copies each text field's Polish value into tekstyPodstawowe. polaTekstow is the single rule
	/// for which fields count as texts, and both that copy and ustawDaneTekstow use it.
	/// wczytajJezyk deserialises a file into an ASLangClass through a binder that accepts that type
	/// under any namespace or assembly. ustawDaneTekstow takes no arguments and reads klasaJezyka
	/// and jezykPodstawowy, so both must be set before it is called. Since the fields are ordinary
	/// static variables, any code that reads a text gets whatever the last ustawDaneTekstow call
	/// wrote.
	/// </summary>
	public static class Lang
	{
		/// <summary>
		/// The language loaded by wczytajJezyk for the current choice; ustawDaneTekstow reads its texts
		/// when jezykPodstawowy is false.
		/// </summary>
		public static ASLangClass klasaJezyka;
		/// <summary>
		/// True while the built-in Polish texts are in use.
		/// </summary>
		public static bool jezykPodstawowy = true;

		/// <summary>
		/// The built-in Polish value of every text field, keyed by field name. It is filled by the
		/// static constructor, before any field can be changed, so ustawDaneTekstow can always go back
		/// to Polish.
		/// </summary>
		static readonly Dictionary<string, string> tekstyPodstawowe = new Dictionary<string, string>();

		/// <summary>
		/// Static field initialisers run in textual order before this body, so every text field
		/// already holds its Polish literal when the copy is taken. Because a static constructor
		/// runs before any other member is reached, the copy exists before ustawDaneTekstow can
		/// overwrite a field.
		/// </summary>
		static Lang()
		{
			// Uses the same selection that ustawDaneTekstow uses later, so every name that method
			// looks up is guaranteed to be a key here.
			foreach (FieldInfo pole in polaTekstow())
			{
				// GetValue(null) reads a static field. The cast cannot fail, because polaTekstow
				// yields only string fields. Field names within one class are unique, so no entry
				// is overwritten.
				tekstyPodstawowe[pole.Name] = (string)pole.GetValue(null);
			}
		}

		/// <summary>
		/// All public static string fields of this class, that is every text of the program.
		/// </summary>
		static IEnumerable<FieldInfo> polaTekstow()
		{
			// The iterator is lazy, so reflection runs again on every enumeration. The order
			// GetFields returns is not defined, which is harmless because both callers key by
			// field name. tekstyPodstawowe is private and not a string, so these flags never pick
			// it up.
			foreach (FieldInfo pole in typeof(Lang).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				// The type test leaves out klasaJezyka and jezykPodstawowy. The literal and
				// init-only tests leave out any const or readonly string. Such a field would stay
				// out of both the Polish copy and translation and keep one fixed text in every
				// language.
				if (pole.FieldType == typeof(string) && !pole.IsLiteral && !pole.IsInitOnly)
				{
					// Yields one field at a time, so ustawDaneTekstow writes each field as soon as
					// it is produced rather than after building a list.
					yield return pole;
				}
			}
		}

		/// <summary>
		/// Reads a language file written with BinaryFormatter and returns its ASLangClass. With cicho
		/// set (the scan of *.lng files at start-up) any failure gives null, so the caller just skips
		/// the file. Without it (loading the language the user picked) a file that cannot be read or
		/// does not hold an ASLangClass with texts throws, so the error is not hidden.
		/// </summary>
		public static ASLangClass wczytajJezyk(string plik, bool cicho)
		{
			// Every failure, from opening the file to the type check below, ends in the single
			// catch. That way cicho alone decides whether the caller sees null or an exception.
			try
			{
				object wynik;
				// FileMode.Open throws for a missing path rather than creating a file.
				// FileShare.Read lets other readers open the file at the same time. The using
				// block closes the stream before the result is examined.
				using (FileStream fs = new FileStream(plik, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					// A new formatter is created for each call, so a binder set here affects only
					// this one read.
					BinaryFormatter bf = new BinaryFormatter();
					// The binder must be in place before Deserialize. Without it, an ASLangClass
					// written under another namespace or assembly name could not be resolved, and
					// the file would be refused.
					bf.Binder = new LacznikJezyka();
					// Deserialize reads the object graph stored at the start of the stream. A
					// truncated or unrelated file throws here, and that exception travels to the
					// catch below.
					wynik = bf.Deserialize(fs);
				}
				// "as" gives null for any other root type. A file whose root is, for example, a
				// bare Hashtable is therefore refused just like a damaged one.
				ASLangClass jezyk = wynik as ASLangClass;
				// An ASLangClass without a texts table is refused as well. Accepting it would make
				// ustawDaneTekstow find no translations and quietly keep Polish in every field.
				if (jezyk == null || jezyk.texts == null)
				{
					// The file path becomes the exception message. The exception is thrown inside
					// the try, so the catch below handles it exactly like a read error.
					throw new InvalidDataException(plik);
				}
				// Only a file that deserialised and passed both checks reaches this return.
				return jezyk;
			}
			catch (Exception)
			{
				// Example: the start-up scan meets a damaged file with cicho true, gets null and
				// moves to the next file. The same file chosen by the user, with cicho false,
				// raises the original exception to the caller instead.
				if (!cicho)
				{
					// A bare "throw;" rethrows the caught exception with its original stack trace,
					// so the caller sees where reading actually failed.
					throw;
				}
				// Null is the quiet-mode signal for "not a usable language file". Callers using
				// cicho must test for it.
				return null;
			}
		}

		/// <summary>
		/// Lets a language file written by another assembly (for example a translation tool) be read:
		/// any type named ASLangClass is read as this program's ASLangClass. Other types are resolved
		/// as usual.
		/// </summary>
		sealed class LacznikJezyka : SerializationBinder
		{
			/// <summary>
			/// assemblyName is not consulted for the language type, so the assembly name and
			/// version recorded in the file do not affect whether the root object is accepted.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Ordinal comparison against the whole name or a dot-prefixed suffix.
				// "ASLangClass" and "Some.Namespace.ASLangClass" both match. "MyASLangClass"
				// matches neither test, because it neither equals the name nor ends with
				// ".ASLangClass".
				if (typeName == "ASLangClass" || typeName.EndsWith(".ASLangClass", StringComparison.Ordinal))
				{
					// Returning this program's type makes the formatter build an ASLangClass here
					// and fill it from the members stored in the file.
					return typeof(ASLangClass);
				}
				// A null return makes BinaryFormatter fall back to its default resolution from the
				// names in the stream. That covers the Hashtable that holds the texts and anything
				// inside it.
				return null;
			}
		}

		/// <summary>
		/// Sets every text field for the current language. With jezykPodstawowy (or no usable
		/// klasaJezyka) all fields get their built-in Polish values back. Otherwise each field takes the
		/// text stored under its name in klasaJezyka.texts, and keeps Polish where the file has no
		/// text for it.
		/// </summary>
		public static void ustawDaneTekstow()
		{
			// Null stands for "no translation", which gives Polish for every field in the loop
			// below.
			Hashtable teksty = null;
			// Both conditions are needed. A true jezykPodstawowy wins even while a language is
			// still loaded in klasaJezyka. A false flag with nothing loaded falls back to Polish
			// instead of throwing a NullReferenceException.
			if (!jezykPodstawowy && klasaJezyka != null)
			{
				// texts can be null only if klasaJezyka did not come from wczytajJezyk, which
				// rejects that case. Even then, teksty stays null and every field gets Polish.
				teksty = klasaJezyka.texts;
			}
			// Every pass writes every text field, so switching languages leaves nothing behind. A
			// text that the first language had and the second lacks goes back to Polish instead of
			// keeping the first language's wording.
			foreach (FieldInfo pole in polaTekstow())
			{
				// Each field starts from its Polish value. The key is always present because the
				// dictionary was filled from the same field list.
				string tekst = tekstyPodstawowe[pole.Name];
				// Skipped when Polish is wanted, so the field simply receives its built-in value
				// again.
				if (teksty != null)
				{
					// The lookup uses the exact field name, underscores included, and is
					// case-sensitive. Hashtable returns null for a missing key, and "as string"
					// turns a non-string value into null, so both count as "no translation".
					string przetlumaczony = teksty[pole.Name] as string;
					// Example: texts holds Zamknij as "&Close" and has no entry for Cena. Zamknij
					// becomes "&Close" and Cena stays "Cena". Entries whose names match no field
					// are never read.
					if (przetlumaczony != null)
					{
						// The translated text replaces the Polish start value only for this field.
						// Other fields are decided on their own in later passes.
						tekst = przetlumaczony;
					}
				}
				// SetValue(null, …) writes the static field. Strings already copied into controls
				// or variables before this call keep their old value; only later reads of the
				// field see the new one.
				pole.SetValue(null, tekst);
			}
		}

		// Keywords compared with the journal (*.dat, read as ISO-8859-2) and with metryka.txt.
		// Keep them equal to the printed text: the receipt parser finds sales and payments by them.
		/// <summary>Payment row prefixes, '|'-separated, tested with StartsWith (Form1.AnalizaParagonu.cs analizaParagonu).</summary>
		public static string ZAPLACONO_RESZTA_ZAPL = "ZAPŁACONO |RESZTA |ZAPŁ.";
		/// <summary>Exact first word of a payment row that adds to a payment form (Form1.AnalizaDoby.cs); any other payment row is change.</summary>
		public static string ZAPLACONOZAPL = "ZAPŁACONO|ZAPŁ.";
		/// <summary>Prefix of cash payment keys that change (RESZTA) is taken from (Form1.AnalizaDoby.cs).</summary>
		public static string GOTOWK = "GOTÓWK";
		/// <summary>Cash payment key made when no cash key exists yet (Form1.AnalizaDoby.cs).</summary>
		public static string GOTOWKA = "GOTÓWKA";
		/// <summary>Subtotal row prefix (StartsWith); after it discount rows are no longer attached to items.</summary>
		public static string P_O_D_S_U_M_A = "P O D S U M A";
		/// <summary>Discount and surcharge row prefixes, '|'-separated (StartsWith).</summary>
		public static string RABAT_NARZUT_ANULOWANIE_NARZUTUANULOWANIE_RABATU = "RABAT |NARZUT |ANULOWANIE NARZUTU|ANULOWANIE RABATU";
		/// <summary>Returnable packaging row prefixes, '|'-separated (StartsWith).</summary>
		public static string OPAK_ZW_OPAKZWROTNE_ = "OPAK. ZW. #|OPAK.ZWROTNE #";
		/// <summary>Printout rows in the big font that start with this are drawn as a total (prints.cs).</summary>
		public static string SUMA = "SUMA ";
		/// <summary>Label line prefix in metryka.txt (Form1.Preanaliza.cs preanaliza).</summary>
		public static string etykieta = "etykieta: ";

		// Texts shown, printed or exported. Leading underscores only tell apart names that would
		// otherwise be the same; they are not part of the text. {0} and {1} mark String.Format
		// arguments.
		public static string _______Zamknij = "&Zamknij";
		/// <summary>
		/// Variants of one Polish word are separate fields and separate keys. A language file that
		/// gives only Zamknij leaves _Zamknij, __Zamknij and the other variants in Polish, so each
		/// variant needs its own entry.
		/// </summary>
		public static string _____do = "do";
		public static string _____Ilosc = "Ilość";
		public static string _____Raport_dobowy = "Raport dobowy";
		public static string _____Zamknij = "&Zamknij";
		public static string ____do = "do";
		public static string ____Ilosc = "Ilość";
		public static string ____Numer_unikatowy = "Numer unikatowy";
		public static string ____od = "od";
		public static string ____Raport_dobowy = "Raport dobowy";
		/// <summary>
		/// Unlike the other Wartosc variants, this text has an ampersand. In Windows labels and
		/// menus, "&amp;" marks the next letter as the keyboard access key, and "&amp;&amp;" shows
		/// a literal ampersand.
		/// </summary>
		public static string ____Wartosc = "&Wartość";
		public static string ____Zamknij = "&Zamknij";
		public static string ___Analiza_sprzedazy = "Analiza sprzedaży";
		public static string ___Anuluj = "&Anuluj";
		public static string ___do = "do";
		/// <summary>
		/// Carries an access-key "&amp;" that the neighbouring Ilosc variants lack. A translation
		/// that drops the "&amp;" leaves that label without its keyboard shortcut.
		/// </summary>
		public static string ___Ilosc = "&Ilość";
		public static string ___Numer_unikatowy = "Numer unikatowy";
		public static string ___od = "od";
		public static string ___Raport_dobowy = "Raport dobowy";
		public static string ___Stawka_VAT = "Stawka VAT";
		public static string ___Wartosc = "Wartość";
		public static string ___Zamknij = "&Zamknij";
		/// <summary>
		/// Several titles repeat as ___, __ and plain variants with the same text. Each one still
		/// has to be translated separately in a language file.
		/// </summary>
		public static string __Analiza_sprzedazy = "Analiza sprzedaży";
		public static string __Anulowanych_paragonow = "Anulowanych paragonów";
		public static string __Anuluj = "&Anuluj";
		public static string __do = "do";
		public static string __Drukuj = "&Drukuj";
		public static string __Etykieta_karty = "&Etykieta karty";
		public static string __Ilosc = "Ilość";
		public static string __Nazwa_towaru = "Nazwa towaru";
		public static string __Numer_unikatowy = "Numer unikatowy";
		public static string __od = "od";
		public static string __Polacz = "&Połącz...";
		public static string __Potwierdzenie_zapisu_na_karte = "Potwierdzenie zapisu na kartę";
		public static string __Raport_danych_o_towarach = "Raport danych o towarach";
		public static string __Raport_dobowy = "Raport dobowy";
		public static string __Raport_sprzedazy_wg_grup = "Raport sprzedaży wg grup";
		public static string __Raport_szczegolowy_sprzedazy = "Raport szczegółowy sprzedaży";
		public static string __Raport_zwrotow_opakowan = "Raport zwrotów opakowań";
		public static string __Sprzedaz = "Sprzedaż";
		public static string __Sprzedazzwrot_opakowan = "Sprzedaż/zwrot opakowań";
		public static string __Stawka_VAT = "Stawka VAT";
		public static string __Test_dlugotrwaly = "Test długotrwały";
		public static string __Wartosc = "Wartość";
		public static string __z_dnia = "z dnia";
		public static string __Zamknij = "&Zamknij";
		public static string __Zmiana_daty_i_czasu = "Zmiana daty i czasu";
		public static string _Anulowanych_paragonow = "Anulowanych paragonów";
		public static string _Anuluj = "&Anuluj";
		/// <summary>
		/// Same text as Blad but a separate field. Translating one does not change the other.
		/// </summary>
		public static string _Blad = "Błąd";
		public static string _Brak_danych = "Brak danych";
		public static string _Czekaj = "Czekaj...";
		public static string _Data = "Data";
		public static string _Data_raportu = "Data raportu";
		public static string _do = "do";
		/// <summary>
		/// The asterisks and spaces belong to the text itself; ustawDaneTekstow copies whatever the
		/// file gives, with nothing added or trimmed.
		/// </summary>
		public static string _Doby_o_nieznanej_etykiecie_ = "*** Doby o nieznanej etykiecie ***";
		public static string _Drukuj = "Drukuj";
		public static string _Etykieta_karty = "Etykieta karty";
		public static string _Faktura_VAT = "Faktura VAT";
		public static string _Filtr_nazwy = "Filtr nazwy";
		public static string _Filtr_podgladu = "Filtr podglądu";
		public static string _Historia_sprzedazy_towaru = "Historia sprzedaży towaru";
		public static string _Ilosc = "Ilość";
		/// <summary>
		/// A fixed-width header: each of the four columns is exactly 15 characters between "|"
		/// marks, for example three spaces, "Ilość sp." and three spaces. The line ends with CR LF,
		/// so a translation keeps its alignment only if every column stays 15 characters wide.
		/// </summary>
		public static string _Ilosc_sp_____Wartosc_sp_____Ilosc_zw_____Wartosc_zw__ = "   Ilość sp.   |  Wartość sp.  |   Ilość zw.   |  Wartość zw.  |\r\n";
		public static string _Ilosc_sprzedana = "Ilość sprzedana";
		public static string _Ilosc_zwrocona = "Ilość zwrócona";
		public static string _Informacja = "Informacja";
		public static string _Karta_platnicza = "Karta płatnicza";
		public static string _Kontrolny_wydruk_naglowka = "Kontrolny wydruk nagłówka";
		public static string _Kopia_danych = "Kopia danych";
		public static string _Laczna_suma = "Łączna suma";
		/// <summary>
		/// Differs from Nazwa_opakowania only by the leading CR LF, which starts the text on a new
		/// line. The two are separate keys, and a translation should keep that line break.
		/// </summary>
		public static string _Nazwa_opakowania = "\r\nNazwa opakowania";
		public static string _Nazwa_towaru = "&Nazwa towaru";
		public static string _Nieznany_blad = "Nieznany błąd";
		public static string _Numer_doby = "Numer doby";
		public static string _Numer_raportu = "Numer raportu";
		public static string _O_programie = "&O programie";
		public static string _od = "od";
		public static string _Odczyt_danych = "Odczyt danych";
		public static string _Odczyt_zostal_przerwany = "Odczyt został przerwany";
		public static string _Ostatni_paragon = "Ostatni paragon";
		public static string _Otwarcie_zmiany = "Otwarcie zmiany";
		public static string _Paragon = "Paragon";
		public static string _Paragony_zostaly_wydrukowane_prawidlowo = "Paragony zostały wydrukowane prawidłowo";
		public static string _Parametr_poza_zakresem = "Parametr poza zakresem";
		public static string _Pierwszy_paragon = "Pierwszy paragon";
		/// <summary>
		/// The "&amp;" before "Plik" makes P the access key of this menu title. Two labels in one
		/// menu with the same access letter would share a shortcut, so translations pick letters
		/// with that in mind.
		/// </summary>
		public static string _Plik = "&Plik";
		public static string _Potwierdzenie_zapisu_na_karte = "Potwierdzenie zapisu na kartę";
		public static string _Raport_danych_o_towarach = "Raport danych o towarach";
		public static string _Raport_finansowy_podatkowy = "Raport finansowy podatkowy";
		public static string _Raport_godzinowy = "Raport godzinowy";
		public static string _Raport_inwentaryzacyjny = "Raport inwentaryzacyjny";
		public static string _Raport_konfiguracji = "Raport konfiguracji";
		public static string _Raport_opisow_stalych = "Raport opisów stałych";
		public static string _Raport_sprzedawcow = "Raport sprzedawców";
		public static string _Raport_sprzedazy_wg_grup = "Raport sprzedaży wg grup";
		public static string _Raport_stanu_modulu = "Raport stanu modułu";
		public static string _Raport_szczegolowy_sprzedazy = "Raport szczegółowy sprzedaży";
		public static string _Raport_zmian_towarow = "Raport zmian towarów";
		public static string _Raport_zwrotow_opakowan = "Raport zwrotów opakowań";
		public static string _Sciezka = "Ścieżka";
		public static string _Serwisowe_kasowanie_licznikow = "Serwisowe kasowanie liczników";
		public static string _Skasowana_pamiec_RAM = "Skasowana pamięć RAM";
		public static string _Sprzedaz = "Sprzedaż";
		public static string _Sprzedaz_calkowita = "Sprzedaż całkowita";
		public static string _Sprzedazzwrot_opakowan = "Sprzedaż/zwrot opakowań";
		public static string _Stan_kasy = "Stan kasy";
		public static string _Stawka_VAT = "&Stawka VAT";
		public static string _Strona = "Strona";
		public static string _Test_dlugotrwaly = "Test długotrwały";
		public static string _Test_pamieci_PROM = "Test pamięci PROM";
		public static string _Ustawienie_daty_i_czasu = "Ustawienie daty i czasu";
		public static string _Ustawienie_stawek = "Ustawienie stawek";
		public static string _Waluta = "Waluta";
		public static string _Wartosc = "Wartość";
		public static string _Wartosc_sprzedazy = "Wartość sprzedaży";
		public static string _Wartosc_zwrotow = "Wartość zwrotów";
		public static string _Wartosc_zwrotow_opakowan = "Wartość zwrotów opakowań";
		public static string _Weryfikuj = "&Weryfikuj";
		public static string _Wplata_do_kasy = "Wpłata do kasy";
		public static string _Wprowadzenie_naglowka = "Wprowadzenie nagłówka";
		public static string _Wydruk = "Wydruk";
		public static string _Wyplata_z_kasy = "Wypłata z kasy";
		public static string _z = "z";
		public static string _z_dnia = "z dnia";
		public static string _Zakonczonych_paragonow = "Zakończonych paragonów";
		public static string _Zamkniecie_karty = "Zamknięcie karty";
		public static string _Zamkniecie_zmiany = "Zamknięcie zmiany";
		public static string _Zamknij = "&Zamknij";
		public static string _Zaznacz_wszystkie = "&Zaznacz wszystkie";
		public static string _Zmiana_daty_i_czasu = "Zmiana daty i czasu";
		public static string _Zmiana_waluty = "Zmiana waluty";
		/// <summary>
		/// A format name rather than a Polish phrase, yet it is an ordinary text field, so a
		/// language file may change it like any other.
		/// </summary>
		public static string Adobe_Acrobat_PDF = "Adobe Acrobat PDF";
		public static string Aktualizacja_zostala_przerwana = "Aktualizacja została przerwana";
		public static string Analiza_calosci = "Analiza całości";
		public static string Analiza_dnia = "Analiza dnia";
		public static string Analiza_sprzedazy = "Analiza sprzedaży";
		public static string Analiza_sprzedazy_za_wybrany_dzien = "Analiza sprzedaży za wybrany dzień";
		public static string Anulowano_pobieranie = "Anulowano pobieranie";
		public static string anulowany = "anulowany";
		public static string Anulowanych_paragonow = "Anulowanych paragonów";
		public static string Anulowanych_pozycji = "Anulowanych pozycji";
		public static string Anulowanych_pozycji_w_zakonczonych_paragonach = "Anulowanych pozycji w zakończonych paragonach";
		public static string Automatycznie_analizuj_etykiety_przy_otwarciu = "&Automatycznie analizuj etykiety przy otwarciu";
		public static string Bestsellery_w_calym_okresie = "Be&stsellery w całym okresie";
		public static string Bestsellery_w_wybranym_dniu = "&Bestsellery w wybranym dniu";
		public static string Bez_filtrowania = "&Bez filtrowania";
		/// <summary>
		/// The angle brackets are part of the stored text, so a translation supplies its own
		/// brackets along with the words.
		/// </summary>
		public static string bez_ograniczen = "<bez ograniczeń>";
		public static string Blad = "Błąd";
		public static string Blad_autoryzacji_nieprawidlowe_kaslo = "Błąd autoryzacji (nieprawidłowe hasło)";
		public static string Blad_CRC_odebranej_ramki_z_komputera = "Błąd CRC odebranej ramki z komputera";
		public static string Blad_danych_lub_brak_pliku = "Błąd danych lub brak pliku";
		public static string Blad_danych_raportu_dobowego = "Błąd danych raportu dobowego";
		/// <summary>
		/// Ends with a colon, and the error detail is shown after it. The detail is not part of
		/// this text.
		/// </summary>
		public static string Blad_dekompresji = "Błąd dekompresji:";
		public static string Blad_komunikacji = "Błąd komunikacji";
		public static string Blad_odczytu = "Błąd odczytu";
		public static string Blad_odczytu_danych = "Błąd odczytu danych";
		public static string Blad_odczytu_lub_zapisu_z_pamieci_EEPROM = "Błąd odczytu lub zapisu z pamięci EEPROM";
		public static string Blad_odczytu_paragonow = "Błąd odczytu paragonów";
		public static string Blad_odczytu_pliku_xml = "Błąd odczytu pliku xml";
		public static string Blad_odebranych_danych = "Błąd odebranych danych";
		public static string Blad_odpowiedzi_z_serwera = "Błąd odpowiedzi z serwera!";
		public static string Blad_otwarcia_pliku = "Błąd otwarcia pliku";
		public static string Blad_parzystosci_w_komunikacji_miedzy_modemem_kasowym_a_kasa = "Błąd parzystości w komunikacji między modemem kasowym a kasą";
		public static string Blad_poczas_backupu_karty = "Błąd poczas backupu karty";
		public static string Blad_polaczenia = "Błąd połączenia";
		/// <summary>
		/// Ends with a colon like Blad_dekompresji, so whatever follows is joined to it and is not
		/// part of the translation.
		/// </summary>
		public static string Blad_polaczenia_FTP = "Błąd połączenia FTP:";
		public static string Blad_rozszerzony = "Błąd rozszerzony";
		public static string Blad_skladni_rozkazu_przeslanego_z_komputera = "Błąd składni rozkazu przesłanego z komputera";
		public static string Blad_usuwania_katalogu = "Błąd usuwania katalogu";
		public static string Blad_usuwania_pliku = "Błąd usuwania pliku";
		public static string Blad_w_pliku = "Błąd w pliku";
		public static string Blad_weryfikacji = "Błąd weryfikacji";
		public static string blad_weryfikacji_danych = "błąd weryfikacji danych";
		/// <summary>
		/// A single \n splits this message into two lines. The field name simply runs both lines
		/// together and ends the words with no separator.
		/// </summary>
		public static string Blad_weryfikacjiNiezgodny_numer_unikatowy = "Błąd weryfikacji!\nNiezgodny numer unikatowy!";
		public static string Bledna_odpowiedz = "Błędna odpowiedź";
		public static string Bledna_suma_CRC = "Błędna suma CRC";
		public static string Bledna_wartosc_w_polu = "Błędna wartość w polu!";
		public static string Bledne_dane_dla_pol_ilosci = "Błędne dane dla pól ilości!";
		public static string Bledne_dane_dla_pol_wartosci = "Błędne dane dla pól wartości!";
		public static string Bledne_dane_w_buforze_odczytu_STX = "Błędne dane w buforze odczytu STX";
		public static string Blednie_ustawione_daty_raportow = "Błędnie ustawione daty raportów!";
		public static string Blednie_ustawione_numery_raportow = "Błędnie ustawione numery raportów!";
		public static string brak = "brak";
		public static string Brak_biblioteki_IonicZipdll = "Brak biblioteki Ionic.Zip.dll!";
		public static string Brak_bledu_danych = "Brak błędu danych";
		public static string brak_cala_doba = "brak (cała doba)";
		/// <summary>
		/// Same words as _Brak_danych but with an exclamation mark. The two are separate entries,
		/// so a translation can keep or drop the mark in each independently.
		/// </summary>
		public static string Brak_danych = "Brak danych!";
		public static string Brak_danych_dla_tej_doby = "Brak danych dla tej doby";
		public static string Brak_danych_do_eksportu = "Brak danych do eksportu!";
		public static string Brak_danych_na_karcie = "Brak danych na karcie";
		public static string Brak_danych_o_opakowaniach = "Brak danych o opakowaniach!";
		public static string Brak_danych_o_sprzedazy = "Brak danych o sprzedaży!";
		public static string Brak_danych_o_sprzedazy_opakowan_zwrotnych = "Brak danych o sprzedaży opakowań zwrotnych";
		public static string Brak_danych_z_kopii_elektronicznej = "Brak danych z kopii elektronicznej";
		public static string Brak_dostepu_do_pliku = "Brak dostępu do pliku";
		public static string Brak_ETX_w_odpowiedzi = "Brak ETX w odpowiedzi";
		public static string Brak_filtrowania_podgladu = "Brak filtrowania podglądu";
		public static string Brak_karty = "Brak karty";
		/// <summary>
		/// {0} receives a directory path, and the trailing colon introduces the error detail. A
		/// translation must keep {0}; a placeholder with a higher index than the arguments passed
		/// would make String.Format throw a FormatException.
		/// </summary>
		public static string Brak_katalogu__i_nie_mozna_go_utworzyc = "Brak katalogu {0} i nie można go utworzyć:";
		public static string Brak_komunikacji_z_karta_SD = "Brak komunikacji z kartą SD";
		public static string Brak_mozliwosci_odczytu_brak_karty_zapis_weryfikacja_lub_bledne_dane = "Brak możliwości odczytu (brak karty, zapis, weryfikacja lub błędne dane)";
		public static string Brak_odpowiedzi_z_kasy = "Brak odpowiedzi z kasy";
		public static string Brak_papieru = "Brak papieru";
		public static string Brak_plikow_do_wyswietlenia = "Brak plików do wyświetlenia";
		public static string Brak_plikow_spelniajacych_podany_filtr = "Brak plików spełniających podany filtr";
		public static string Brak_plikow_w_podanej_lokalizacji = "Brak plików w podanej lokalizacji";
		public static string Brak_pliku = "Brak pliku";
		public static string Brak_pliku_indexxml_w_podanej_lokalizacji = "Brak pliku index.xml w podanej lokalizacji";
		/// <summary>
		/// Ends with a colon and a space, so the missing file's name can be appended directly after
		/// it.
		/// </summary>
		public static string Brak_pliku_jezyka = "Brak pliku języka: ";
		public static string Brak_pliku_pomocy = "Brak pliku pomocy!";
		public static string Brak_STX_w_odpowiedzi = "Brak STX w odpowiedzi";
		public static string Brak_sprzedazy_towaru = "Brak sprzedaży towaru";
		public static string Brak_wydrukow_spelniajacych_wybrane_filtry = "Brak wydruków spełniających wybrane filtry";
		public static string Brak_zakonczonych_paragonow = "Brak zakończonych paragonów";
		/// <summary>
		/// Byte and Bytes both begin with a space because they are written right after a number,
		/// giving "1 bajt" or "12 bajtów". A translation keeps the leading space or the number runs
		/// into the word.
		/// </summary>
		public static string Byte = " bajt";
		public static string Bytes = " bajtów";
		public static string Calosc = "&Całość";
		public static string Cena = "Cena";
		/// <summary>
		/// The sample price "0,00" uses a decimal comma and is part of the text. A language with a
		/// decimal point changes it here, and the "&amp;" still marks C as the access key.
		/// </summary>
		public static string Cena_ = "&Cena 0,00";
		public static string Cena_ostatnia = "Cena &ostatnia";
		public static string CSV_rozdzielany_srednikami = "CSV (rozdzielany średnikami)";
		public static string czas_pobierania = "czas pobierania";
		public static string Czekaj = "Czekaj...";
		public static string Czekaj_analiza_etykiet = "Czekaj, analiza etykiet...";
		public static string Czekaj_eksport_nazw = "Czekaj, eksport nazw...";
		public static string Czekaj_trwa_analiza = "Czekaj, trwa analiza...";
		public static string Czekaj_trwa_drukowanie = "Czekaj, trwa drukowanie...";
		public static string Czekaj_trwa_odczyt = "Czekaj, trwa odczyt...";
		public static string Czekaj_trwa_pobieranie = "Czekaj, trwa pobieranie...";
		public static string Czekaj_trwa_zapis = "Czekaj, trwa zapis...";
		public static string Czy_chcesz_przed_wydrukiem_zweryfikowac_dane_z_urzadzeniem = "Czy chcesz przed wydrukiem zweryfikować dane z urządzeniem?";
		/// <summary>
		/// Ends with a space so that the name of the language can follow it in the question.
		/// </summary>
		public static string Czy_na_pewno_zmienic_jezyk_na = "Czy na pewno zmienić język na ";
		public static string Dane_calosci_sprzedazy = "Dane całości sprzedaży";
		public static string Dane_etykiet_kart = "Dane etykiet kart";
		public static string Dane_na_karcie_uszkodzone = "Dane na karcie uszkodzone";
		public static string Dane_nie_zostaly_zweryfikowane_prawidlowo = "Dane nie zostały zweryfikowane prawidłowo";
		public static string Dane_tego_opakowania_sa_ukryte_przez_filtrUsunac_fitrowanie = "Dane tego opakowania są ukryte przez filtr.\nUsunąć fitrowanie?";
		public static string Dane_wybranego_towaru_sa_ukryte_przez_filtrUsunac_fitrowanie = "Dane wybranego towaru są ukryte przez filtr.\nUsunąć fitrowanie?";
		public static string Dane_z_calej_doby_zostaly_wydrukowane_prawidlowo = "Dane z całej doby zostały wydrukowane prawidłowo";
		public static string Dane_zostaly_wydrukowane = "Dane zostały wydrukowane";
		public static string Dane_zostaly_wydrukowane_prawidlowo = "Dane zostały wydrukowane prawidłowo";
		public static string Dane_zostaly_zapisane = "Dane zostały zapisane";
		public static string Dane_zostaly_zapisane_w_pliku_pdf = "Dane zostały zapisane w pliku pdf";
		public static string Dane_zostaly_zmienione_podczas_zapisu = "Dane zostały zmienione podczas zapisu";
		public static string data = "data";
		/// <summary>
		/// data and Data differ only in letter case. With the case-sensitive lookup in
		/// ustawDaneTekstow they are distinct keys, and a language file must spell each exactly.
		/// </summary>
		public static string Data = "Data";
		public static string data_raportu = "data raportu";
		public static string Data_raportu = "Data raportu";
		public static string Daty = "&Daty";
		public static string Do_csv = "Do cs&v";
		public static string do_dnia = "do dnia";
		public static string Do_html = "Do &html";
		public static string Do_konca_ok = "Do końca ok.";
		public static string do_numeru = "do numeru";
		public static string Do_pdf = "Do &pdf";
		public static string Do_txt = "Do &txt";
		public static string Do_xlsx = "Do &xlsx";
		public static string doba_numer = "doba numer";
		public static string Dokumenty_zostaly_wydrukowane_prawidlowo = "Dokumenty zostały wydrukowane prawidłowo";
		public static string Drukarka_zglasza_blad_w_pamieci_RAM = "Drukarka zgłasza błąd w pamięci RAM";
		public static string Drukowac_tylko_doby_w_ktorych_byla_sprzedaz = "Drukować tylko doby, w których była sprzedaż?";
		public static string Drukowac_tylko_doby_w_ktorych_byly_operacje_na_opakowaniach = "Drukować tylko doby, w których były operacje na opakowaniach?";
		public static string Drukowanie = "Drukowanie";
		public static string Drukuj = "Drukuj";
		public static string Drukuj_tylko_niepuste_doby = "Drukuj &tylko niepuste doby";
		public static string Eksport_do_csv = "Eksport do csv";
		public static string Eksport_do_html = "Eksport do html";
		public static string Eksport_do_pdf = "Eksport do pdf";
		public static string Eksport_do_pliku = "&Eksport do pliku";
		public static string Eksport_do_pliku_towarytxt = "Eksport do pliku towary.txt";
		public static string Eksport_do_txt = "Eksport do txt";
		public static string Eksport_do_xlsx = "Eksport do xlsx";
		public static string Eksport_towarow = "&Eksport towarów";
		public static string Etykieta_karty = "Etykieta karty";
		/// <summary>
		/// The export fields hold column and section texts for exported data. They are switched
		/// like screen texts, so an export uses the language whose texts were set at the time it
		/// runs.
		/// </summary>
		public static string exportBrakUslugCzasowychDlaTejDoby = "Brak usług czasowych dla tej doby";
		public static string exportKoniecUslugiCzasowej = "Koniec usługi czasowej";
		public static string exportLinieParagonoweCena = "Cena";
		public static string exportLinieParagonoweCzas = "Czas";
		public static string exportLinieParagonoweData = "Data";
		/// <summary>
		/// This name keeps the Polish letter ś, and so does exportLinieParagonoweWartość. A
		/// language file has to use the same spelling, ś included, because keys are compared
		/// character by character.
		/// </summary>
		public static string exportLinieParagonoweIlość = "Ilość";
		public static string exportLinieParagonoweNazwa = "Nazwa";
		public static string exportLinieParagonoweNumerDoby = "Numer doby";
		public static string exportLinieParagonoweNumerParagonu = "Numer paragonu";
		public static string exportLinieParagonoweNumerUnikatowy = "Numer unikatowy";
		public static string exportLinieParagonoweStawka = "Stawka";
		/// <summary>
		/// Uses the same accented spelling as exportLinieParagonoweIlość. An entry keyed
		/// "exportLinieParagonoweWartosc" would match no field and would be ignored.
		/// </summary>
		public static string exportLinieParagonoweWartość = "Wartość";
		public static string exportNumerUslugiCzasowej = "Numer usługi czasowej";
		public static string exportPoczatekUslugiCzasowej = "Początek usługi czasowej";
		public static string Faktura_VAT = "Faktura VAT";
		public static string Filtr = "Filtr";
		public static string Filtr_aktywny = "&Filtr aktywny";
		public static string Filtr_datnumerow = "Filtr dat/numerów";
		public static string Filtr_etykiety = "Filtr etykiety";
		public static string Filtr_godzinowy = "Filtr godzinowy";
		public static string Filtr_nazwy = "Filt&r nazwy";
		public static string Filtr_pliki_z_listy = "Filtr: pliki z listy";
		public static string Filtr_pobierania = "Filtr pobierania";
		public static string Filtr_podgladu = "Filtr podglądu";
		public static string Filtr_podgladu_danych = "Filtr podglądu danych";
		public static string Filtr_stawki_VAT = "Filtr stawki VAT";
		public static string Filtr_wedlug_dat = "Filtr według dat";
		public static string Filtr_wedlug_numerow = "Filtr według numerów";
		public static string Filtrowany_tekst = "Filtrowany &tekst";
		public static string Fiskalizacja = "Fiskalizacja";
		public static string Fiskalne = "&Fiskalne";
		public static string Formatka = "Formatka";
		public static string Formy_platnosci_w_calym_okresie = "Fo&rmy płatności w całym okresie";
		public static string Formy_platnosci_w_wybranym_dniu_godzinowo = "&Formy płatności w wybranym dniu godzinowo";
		public static string helpelzabcompl = "help@support.example";
		public static string Historia_ceny_sprzedazy_produktu_w_calym_okresie = "His&toria ceny sprzedaży produktu w całym okresie";
		public static string Historia_ceny_sprzedazy_produktu_w_wybranym_dniu = "&Historia ceny sprzedaży produktu w wybranym dniu";
		public static string Historia_ceny_towaru = "Historia ceny towaru";
		public static string Historia_ilosci_towaru = "Historia ilości towaru";
		public static string i_innych = "i innych";
		public static string Idz_do_doby = "&Idź do doby";
		public static string Idz_do_raportu = "&Idź do raportu";
		public static string Ilosc = "Ilość";
		public static string Ilosc_calk_zwrotow = "Ilość całk. zwrotów";
		public static string Ilosc_calkowita = "Ilość całkowita";
		/// <summary>
		/// Access-key letters differ between these menu texts ("&amp;paragonów" here, "&amp;Ilość"
		/// in the next), so items in one menu keep distinct shortcuts.
		/// </summary>
		public static string Ilosc_paragonow_w_calym_okresie = "Ilość &paragonów w całym okresie";
		public static string Ilosc_paragonow_w_wybranym_dniu_godzinowo = "&Ilość paragonów w wybranym dniu godzinowo";
		public static string Ilosc_pobranych_plikow = "Ilość pobranych plików";
		public static string Ilosc_sp = "Ilość sp.";
		public static string Ilosc_sprzedana = "Ilość sprzedana";
		public static string Ilosc_zw = "Ilość zw.";
		public static string Ilosc_zwrocona = "Ilość zwrócona";
		public static string Informacja = "Informacja";
		public static string Informacja_o_opakowaniach_zwrotnych = "Informacja o opakowaniach zwrotnych";
		public static string Informacja_o_sprzedazy = "Informacja o sprzedaży:";
		public static string Informacja_o_sprzedazyzwrocie_opakowan = "Informacja o sprzedaży/zwrocie opakowań";
		public static string Informacja_podstawowe = "Informacja podstawowe:";
		public static string Informacje = "Informacje";
		public static string Jak_dziala_skojarzenie = "Jak działa skojarzenie?";
		public static string Jest_dostepna_aktualizacja = "Jest dostępna aktualizacja";
		public static string Jest_dostepna_aktualizacja_programuChcesz_ja_pobrac = "Jest dostępna aktualizacja programu.\nChcesz ją pobrać?";
		public static string Jest_dostepna_nowsza_wersja_programuCzy_chcesz_ja_pobrac = "Jest dostępna nowsza wersja programu.\nCzy chcesz ją pobrać?";
		public static string jest_na_koncu = "jest na końcu";
		public static string jest_na_poczatku = "jest na początku";
		public static string Jezyk = "Język";
		public static string Karta_nie_zawiera_jeszcze_prawidlowych_danych_do_odczytu = "Karta nie zawiera jeszcze prawidłowych danych do odczytu";
		public static string Karta_obca = "Karta obca";
		public static string Karta_platnicza = "Karta płatnicza";
		/// <summary>
		/// The name leaves out the "255" of the text, which shows as a double underscore. Many
		/// names here drop digits and punctuation the same way, for example Klinij_wiersz__razy for
		/// "2 razy".
		/// </summary>
		public static string Kasa_odeslala_wiecej_niz__bajtow = "Kasa odesłała więcej niż 255 bajtów";
		public static string Kasa_odpowiedziala_NAK = "Kasa odpowiedziała NAK";
		public static string Katalog__nie_istnieje = "Katalog {0} nie istnieje";
		public static string Klinij_wiersz__razy_zeby_zobaczyc_sprzedaz = "Klinij wiersz 2 razy, żeby zobaczyć sprzedaż";
		public static string Klinij_wiersz__razy_zeby_zobaczyc_sprzedazzwrot = "Klinij wiersz 2 razy, żeby zobaczyć sprzedaż/zwrot";
		/// <summary>
		/// \n puts the second shortcut on its own line. The bracketed key names are plain words, so
		/// changing them in a translation does not change which keys do anything.
		/// </summary>
		public static string Klinij_wiersz__razy_zeby_zobaczyc_wydruki_CtrlFRaport_dobowy_CtrlR = "Klinij wiersz 2 razy, żeby zobaczyć wydruki [Ctrl-F5]\nRaport dobowy Ctrl-R";
		public static string Klinij_wiersz__razy_zeby_zobaczyc_wydruki_CtrlW = "Klinij wiersz 2 razy, żeby zobaczyć wydruki [Ctrl-W]";
		public static string Klinij_wiersz__razy_zeby_zobaczyc_wydruki_CtrlZ = "Klinij wiersz 2 razy, żeby zobaczyć wydruki [Ctrl-Z]";
		public static string Kod_bledu = "Kod błędu";
		public static string Kod_odblokowania = "Kod odblokowania";
		public static string Kolor_aktywnej_linii_z_pozycjami_anulowanymi = "Kolor aktywnej &linii z pozycjami anulowanymi";
		public static string Kolor_aktywnej_linii_z_pozycjami_powtorzonymi = "Kolor ak&tywnej linii z pozycjami powtórzonymi";
		public static string Kolor_linii_z_pozycjami_anulowanymi = "&Kolor linii z pozycjami anulowanymi";
		public static string Kolor_linii_z_pozycjami_powtorzonymi = "Kolor linii z pozyc&jami powtórzonymi";
		public static string Komunikat = "Komunikat";
		public static string Komunikat_bledu = "Komunikat błędu";
		public static string Komunikat_systemowy = "Komunikat systemowy";
		public static string Koniec = "&Koniec";
		public static string Koniec_doby = "Koniec doby";
		public static string KONIEC_ODCZYTU = "KONIEC ODCZYTU";
		public static string Koniec_okresu = "Koniec okresu";
		public static string Koniec_pobierania_Calkowity_czas_operacji = "Koniec pobierania. Całkowity czas operacji";
		public static string Kontrolny_wydruk_naglowka = "Kontrolny wydruk nagłówka";
		public static string Kopia_danych_jest_aktualna = "Kopia danych jest aktualna";
		public static string Kopia_paragonu = "Kopia paragonu";
		public static string Kopia_paragonu_w_trybie_treningowym = "Kopia paragonu w trybie treningowym";
		public static string Kopie_wydrukow = "Kopie wydruków";
		/// <summary>
		/// Two lines in one text, a title and a label, separated by \n. A translation gives both
		/// lines in the same entry.
		/// </summary>
		public static string KOPIE_WYDRUKOWFiltr = "KOPIE WYDRUKÓW\nFiltr";
		public static string Kopiuj_do_schowka_caly_wydruk = "Kopiuj do schowka cały wydruk";
		public static string Kopiuj_do_schowka_zaznaczony_tekst = "Kopiuj do schowka zaznaczony tekst";
		public static string Kwit = "Kwit";
		public static string Kwit_parkingowy = "Kwit parkingowy";
		public static string Laczna_naleznosc = "Łączna należność";
		public static string Laczna_naleznosc_pozycji_paragonowychbez_uwzgledniania_rabatow_i_narzutow = "Łączna należność pozycji paragonowych\n(bez uwzględniania rabatów i narzutów)";
		public static string Laczna_naleznosc_raportow_dobowych = "Łączna należność raportów dobowych";
		public static string Laczna_sprzedazzwrot_opakowan = "Łączna sprzedaż/zwrot opakowań";
		public static string Laczna_suma = "Łączna suma";
		public static string Laczna_suma_sprzedazy_opakowan = "Łączna suma sprzedaży opakowań";
		public static string Laczna_suma_zwrotow_opakowan = "Łączna suma zwrotów opakowań";
		public static string Laczny_raport_okresowy = "Łączny raport okresowy";
		public static string linieParagonoweZwrotowDziennie = "Linie paragonowe w wybranym dniu";
		public static string linieParagonoweZwrotowDzienPoDniu = "Linie paragonowe dzień po dniu";
		public static string linieParagonoweZwrotowTotal = "Linie paragonowe łącznie";
		public static string Logowanie_serwisanta = "Logowanie serwisanta";
		/// <summary>
		/// A mailto URI rather than a phrase. After "?" come the subject and body parameters joined
		/// by "&amp;". A translation may change their words but must keep the scheme, the address
		/// part, "?", "subject=", "&amp;" and "body=".
		/// </summary>
		public static string mailtoProgram_do_analizy_sprzedazy_w_kasach_ElzabhelpelzabcomplsubjectAnaliza_sprzedazybodyTermin_uzywania_programu_zostal_przekroczony = "mailto:Program do analizy sprzedaży w kasach Elzab<help@support.example>?subject=Analiza sprzedaży&body=Termin używania programu został przekroczony";
		public static string Menu = "Menu";
		public static string menuHistoria = "&Historia wczytywanych folderów";
		public static string Model = "Model";
		public static string Modem_kasowy_zablokowany_wymagany_reset = "Modem kasowy zablokowany, wymagany reset";
		public static string na_sume = "na sumę";
		public static string NAK_na_inicjowanie_odczytu_karty = "NAK na inicjowanie odczytu karty";
		public static string Naleznosc = "Należność";
		public static string Nastapila_zmiana_danych_w_wybranym_folderzePrzeprowadzic_ponowna_analize = "Nastąpiła zmiana danych w wybranym folderze.\nPrzeprowadzić ponowną analizę?";
		public static string Nastepny_wydruk = "Następny wydruk";
		public static string Nazwa = "Nazwa";
		public static string Nazwa_opakowania = "Nazwa opakowania";
		public static string Nazwa_towaru = "Nazwa towaru";
		/// <summary>
		/// Begins and ends with CR LF, and pads three columns between "|" marks with spaces.
		/// Translating a heading without keeping each column's width shifts the columns in the text
		/// output.
		/// </summary>
		public static string Nazwa_towaru__________________________________Ilosc____________Wartosc______ = "\r\nNazwa towaru                            |      Ilość       |     Wartość      |\r\n";
		public static string nie = "nie";
		public static string Nie_jest_mozliwe_odeslanie_pozostalych_danych_gdyz_ostatnio_odeslano_mniej_niz__bajtow = "Nie jest możliwe odesłanie pozostałych danych, gdyż ostatnio odesłano mniej niż 255 bajtów";
		public static string Nie_mozna_odczytac_przyczyny_bleduPojawil_sie_wyjatek = "Nie można odczytać przyczyny błędu.\nPojawił się wyjątek";
		public static string Nie_mozna_pobrac_danych_z_kopii = "Nie można pobrać danych z kopii";
		public static string Nie_mozna_pobrac_opisu_z_kas = "Nie można pobrać opisu z kas";
		public static string Nie_mozna_wydrukowac_danych_z_kopii = "Nie można wydrukować danych z kopii";
		public static string Nie_mozna_wykonac_wydruku = "Nie można wykonać wydruku";
		public static string Nie_mozna_zainicjowac_drukarki_do_odczytu_Blad = "Nie można zainicjować drukarki do odczytu. Błąd";
		public static string Nie_mozna_zaktualizowac = "Nie można zaktualizować!";
		public static string Nie_mozna_zmienic_ustawien_skojarzenia_pliku_Uruchom_program_jako_administrator = "Nie można zmienić ustawień skojarzenia pliku! Uruchom program jako administrator";
		public static string Nie_mozna_zrobic_eksportu_do_pdf = "Nie można zrobić eksportu do pdf";
		public static string Nie_mozna_zrobic_eksportu_do_xlsx = "Nie można zrobić eksportu do xlsx";
		public static string Nie_odczytano_danych_dla_tej_doby = "Nie odczytano danych dla tej doby!";
		public static string Nie_odczytano_zadnych_danych = "Nie odczytano żadnych danych";
		public static string Nie_odnaleziono_modulu_KasaE = "Nie odnaleziono modułu KasaE";
		public static string Nie_podano_nazwy_pliku = "Nie podano nazwy pliku";
		public static string Nie_ustawiony_timeout_nadawania_z_kasy = "Nie ustawiony timeout nadawania z kasy";
		public static string Nie_ustawiony_timeout_odbierania_z_kasy = "Nie ustawiony timeout odbierania z kasy";
		public static string nie_weryfikowano_z_urzadzeniem = "nie weryfikowano z urządzeniem";
		public static string Nie_wybrano_domyslnej_sciezki = "Nie wybrano domyślnej ścieżki!";
		public static string nie_zawiera_sie = "nie zawiera się";
		public static string Nie_znaleziono_pozycji_spelniajacych_podane_wymagania = "Nie znaleziono pozycji spełniających podane wymagania";
		public static string Nieprawidlowo_ustawiony_filtr_godzinowy = "Nieprawidłowo ustawiony filtr godzinowy!";
		public static string Nieprawidlowy_format_odpowiedzi = "Nieprawidłowy format odpowiedzi";
		public static string Nieprawidlowy_numer_unikatowy = "Nieprawidłowy numer unikatowy";
		public static string Nieprawidlowy_numer_unikatowy_podlaczonego_urzadzenia = "Nieprawidłowy numer unikatowy podłączonego urządzenia";
		public static string Nieprawidlowy_znak = "Nieprawidłowy znak";
		public static string Nieznana_etykieta = "Nieznana etykieta";
		public static string Nieznana_odpowiedz = "Nieznana odpowiedź";
		public static string Nieznany_kod_bledu = "Nieznany kod błędu";
		public static string NIP = "NIP";
		public static string numer = "numer";
		public static string Numer_doby = "Numer doby";
		public static string numer_raportu = "numer raportu";
		public static string Numer_raportu = "Numer raportu";
		public static string Numer_unikatowy = "Numer unikatowy";
		/// <summary>
		/// The "&amp;" may stand inside a word; here it makes u the access key of "Numery".
		/// </summary>
		public static string Numery = "N&umery";
		public static string Numery_stanowisk = "Numery stanowisk";
		public static string od = "od";
		public static string od_dnia = "od dnia";
		public static string od_numeru = "od numeru";
		public static string Odblokowanie_pamieci_fiskalnej = "Odblokowanie pamięci fiskalnej";
		public static string Odblokowanie_pamieci_RAM = "Odblokowanie pamięci RAM";
		public static string Odczyt_calosci_OK = "Odczyt całości OK";
		public static string Odczyt_danych = "&Odczyt danych";
		public static string ODCZYT_SPRZEDAZY_Z_DANYCH_POCHODZACYCH_Z_NOSNIKA_KOPII_ELEKTRONICZNEJ = "ODCZYT SPRZEDAŻY Z DANYCH POCHODZĄCYCH Z NOŚNIKA KOPII ELEKTRONICZNEJ";
		public static string Odczyt_zostal_przerwany = "Odczyt został przerwany";
		/// <summary>
		/// {0} is replaced with the number of items read, followed by the abbreviation "poz.".
		/// Zapisano__poz below has the same shape.
		/// </summary>
		public static string Odczytano__poz = "Odczytano {0} poz.";
		public static string Odtwarzaj_ostatnia_sciezke = "O&dtwarzaj ostatnią ścieżkę";
		public static string Odznacz_wszystkie = "&Odznacz wszystkie";
		public static string OK = "&OK";
		public static string Okno_z_filtrem_podgladu_zawsze_widoczne = "Okno z &filtrem podglądu zawsze widoczne";
		public static string Okres = "Okres";
		public static string Opak_zwr = "Opak. zwr.";
		public static string Opak_zwr_lacznie = "Opak. zwr. łącznie";
		public static string OPAKOWANIA = "OPAKOWANIA";
		public static string Opakowania = "Opakowania";
		/// <summary>
		/// Holds a section title and a padded column header, each ending in CR LF, after a leading
		/// CR LF that separates the section from the text above it.
		/// </summary>
		public static string OPAKOWANIA__Nazwa_opakowania__________________________Ilosc_sp______Wartosc_sp______Ilosc_zw______Wartosc_zw__ = "\r\nOPAKOWANIA\r\n  Nazwa opakowania                      |    Ilość sp.   |   Wartość sp.  |    Ilość zw.   |   Wartość zw.  |\r\n";
		public static string OPAKOWANIA_ZWROTNE_LACZNIE = "OPAKOWANIA ZWROTNE ŁĄCZNIE";
		/// <summary>
		/// Combines a group caption and a field label on two lines with \n. The field name joins
		/// them without a separator.
		/// </summary>
		public static string Opcje_filtrowania_odczytuFiltr_nazwy = "Opcje filtrowania odczytu\nFiltr nazwy";
		public static string Opcje_okna = "Opcje okna";
		public static string Opcje_zaznaczania = "Opcje zaznaczania";
		public static string Ostatni_paragon = "Ostatni paragon";
		public static string Ostatni_wydruk = "Ostatni wydruk";
		public static string Otwarcie_zmiany = "Otwarcie zmiany";
		public static string Paragon = "Paragon";
		public static string Paragon__oryginal = "Paragon - oryginał";
		public static string Paragon_anulowany__oryginal = "Paragon anulowany - oryginał";
		public static string Paragon_w_trybie_treningowym = "Paragon w trybie treningowym";
		public static string Paragonow = "Paragonów";
		public static string Paragony_zostaly_wydrukowane_prawidlowo = "Paragony zostały wydrukowane prawidłowo";
		public static string Parametr_poza_zakresem = "Parametr poza zakresem";
		public static string Parametry_filtrowania = "Parametry filtrowania";
		public static string Parametry_kasy = "Parametry kasy";
		public static string Pelny = "P&ełny";
		public static string Pierwszy_paragon = "Pierwszy paragon";
		public static string Pierwszy_wydruk = "Pierwszy wydruk";
		public static string Platnosc = "Płatność";
		public static string Platnosci_lacznie = "Płatności łącznie";
		public static string plik = "plik";
		/// <summary>
		/// {0} takes the file name. CR LF moves the question to a second line, and a translation
		/// should keep both the placeholder and the break.
		/// </summary>
		public static string Plik__juz_istniejeSkasowac = "Plik {0} już istnieje.\r\nSkasować?";
		/// <summary>
		/// A two-line explanation joined with CR LF. The "ekps" in it names a file extension, which
		/// stays the same in every language.
		/// </summary>
		public static string Plik_z_rozszerzeniem_ekps_musi_miec_w_pierwszej_linii_sciezke_do_katalogu_z_danymiJesli_plik_bedzie_pusty_to_nastapi_odczyt_z_katalogu_w_ktorym_plik_sie_znajduje = "Plik z rozszerzeniem ekps musi mieć w pierwszej linii ścieżkę do katalogu z danymi.\r\nJeśli plik będzie pusty, to nastąpi odczyt z katalogu, w którym plik się znajduje";
		public static string Pliki_ekps_skojarzone_z_programem = "Pliki &ekps skojarzone z programem";
		public static string Pliki_Excela = "Pliki Excela";
		public static string Pliki_HTML = "Pliki HTML";
		public static string Pliki_tekstowe = "Pliki tekstowe";
		public static string Plikow_do_pobrania = "Plików do pobrania";
		public static string Pobieram_liste_plikow = "Pobieram listę plików...";
		public static string Pobierz_nowa_wersje = "Pobierz nową wersję";
		public static string Pobrano_nazw_plikow = "Pobrano nazw plików";
		public static string Poczatek_doby = "Początek doby";
		public static string Poczatek_okresu = "Początek okresu";
		public static string Podana_sciezka_nie_istniejeNie_mozna_zrobic_odczytu = "Podana ścieżka nie istnieje!\nNie można zrobić odczytu!";
		public static string Podany_plik_nie_istnieje = "Podany plik nie istnieje";
		public static string Podczas_odczytu_pojawily_sie_bledy = "Podczas odczytu pojawiły się błędy";
		public static string Podczas_usuwania_pojawily_sie_bledy = "Podczas usuwania pojawiły się błędy";
		public static string Podczas_wydruku_pojawily_sie_bledy = "Podczas wydruku pojawiły się błędy";
		public static string Podczas_zapisu_pojawily_sie_bledy = "Podczas zapisu pojawiły się błędy";
		public static string Podsumowanie_sprzedazy = "Podsumowanie sprzedaży";
		public static string Pokaz_liste_plikow_do_pobrania = "Pokaż &listę plików do pobrania";
		public static string Pokaz_raport_dobowy___CtrlR = "&Pokaż raport dobowy   (Ctrl-R)";
		public static string Pokaz_tylko_pozycje_anulowane = "Pokaż tylko pozycje &anulowane";
		public static string Pokaz_wydruki______________CtrlF = "P&okaż wydruki              (Ctrl-F5)";
		public static string Pokazywac_pozycje_anulowane = "Pokazywać pozycje anulowane";
		public static string Pokw_wplaty__klient_zarejestrowany = "Pokw. wpłaty - klient zarejestrowany";
		public static string Pokw_wyd_tow__klient_zarejestrowany = "Pokw. wyd. tow. - klient zarejestrowany";
		public static string Pokwitowanie_wplaty = "Pokwitowanie wpłaty";
		public static string Pomoc = "&Pomoc";
		public static string Poprzedni_wydruk = "Poprzedni wydruk";
		public static string Posiadasz_aktualna_wersje_programu = "Posiadasz aktualną wersję programu";
		public static string Potwierdzenie_wydania_dokumentu = "Potwierdzenie wydania dokumentu";
		public static string Potwierdzenie_wydr_zaleglych_rapdob = "Potwierdzenie wydr. zaległych rap.dob.";
		public static string Potwierdzenie_zapisu_na_karte = "Potwierdzenie zapisu na kartę";
		public static string pozycje_anulowane = "pozycje anulowane";
		public static string Program = "Pro&gram";
		public static string Program_nie_obsluguje_podlaczonego_urzadzenia = "Program nie obsługuje podłączonego urządzenia";
		public static string Program_zostal_zaktualizowanyAktualna_wersja = "Program został zaktualizowany.\nAktualna wersja";
		public static string Program_zostanie_zresetowany = "Program zostanie zresetowany";
		public static string Przeglad_serwisowy = "Przegląd serwisowy";
		public static string Przerwano_odczyt = "Przerwano odczyt";
		public static string Przerwano_wydruk = "Przerwano wydruk";
		public static string Przerwij = "&Przerwij";
		public static string Przerwij_odczyt = "&Przerwij odczyt";
		/// <summary>
		/// The three dots are a button caption, not a word. They still belong to the text fields,
		/// so a language file may replace them, and without an entry they stay as they are.
		/// </summary>
		public static string Przycisk3Kropki = "...";
		public static string Przyrostowy = "&Przyrostowy";
		public static string Przywracaj_pozycje_okna = "Przywra&caj pozycję okna";
		public static string Przywracaj_rozmiar_okna = "Przywracaj &rozmiar okna";
		public static string Pytanie = "Pytanie";
		/// <summary>
		/// Ends with a space so the next part follows without running into it. Leading and trailing
		/// spaces in a translation are kept exactly as written.
		/// </summary>
		public static string r_g = "r, g. ";
		public static string Rap_pamieci_fiskalnej = "Rap. pamięci fiskalnej";
		public static string Rap_serw_rekordow = "Rap. serw. rekordów";
		public static string Rap_serw_stron_kodowych = "Rap. serw. stron kodowych";
		public static string Rap_serw_wersji = "Rap. serw. wersji";
		public static string Rap_transferu_srodkow = "Rap. transferu środków";
		public static string Rap_wplat_i_wyplat = "Rap. wpłat i wypłat";
		public static string Rap_zmiany_terminalaoperatora = "Rap. zmiany terminala/operatora";
		public static string Raport = "Raport";
		public static string Raport_aktualnych_stawek_VAT = "Raport aktualnych stawek VAT";
		public static string Raport_danych_o_towarach = "Raport danych o towarach";
		public static string Raport_departamentow = "Raport departamentów";
		public static string Raport_dobowy_nr = "Raport dobowy nr";
		public static string Raport_dobowy_zostal_wydrukowany_prawidlowo = "Raport dobowy został wydrukowany prawidłowo";
		public static string Raport_edycji_karty = "Raport edycji karty";
		public static string Raport_finansowy_podatkowy = "Raport finansowy podatkowy";
		public static string Raport_godzinowy = "Raport godzinowy";
		public static string Raport_historii_kopii = "Raport historii kopii";
		public static string Raport_inwentaryzacyjny = "Raport inwentaryzacyjny";
		public static string Raport_kasjerow = "Raport kasjerów";
		public static string Raport_kategorii = "Raport kategorii";
		public static string Raport_konfiguracji = "Raport konfiguracji";
		public static string Raport_miesieczny = "Raport miesięczny";
		public static string Raport_modulu_fiskalnego = "Raport modułu fiskalnego";
		public static string Raport_okresowy = "Raport okresowy";
		public static string Raport_opisow_stalych = "Raport opisów stałych";
		public static string Raport_platnosci = "Raport płatności";
		public static string Raport_sprzedawcow = "Raport sprzedawców";
		public static string Raport_sprzedazy_wg_grup = "Raport sprzedaży wg grup";
		public static string Raport_stanu_modulu = "Raport stanu modułu";
		public static string Raport_statystyczny = "Raport statystyczny";
		public static string Raport_statystyczny_towarow = "Raport statystyczny towarów";
		public static string Raport_stawek_VAT = "Raport stawek VAT";
		public static string Raport_sum_kontrolnych = "Raport sum kontrolnych";
		public static string Raport_szczegolowy_sprzedazy = "Raport szczegółowy sprzedaży";
		public static string Raport_totalizerow = "Raport totalizerów";
		public static string Raport_towarow = "Raport towarów";
		public static string Raport_towarow_nieuzywanych = "Raport towarów nieużywanych";
		public static string Raport_towarow_zablokowanych = "Raport towarów zablokowanych";
		public static string Raport_z_aplikacji = "Raport z aplikacji";
		public static string Raport_zmian_towarow = "Raport zmian towarów";
		public static string Raport_zwrotow_opakowan = "Raport zwrotów opakowań";
		public static string Rapserw_wezwij_serwis = "Rap.serw. 'wezwij serwis'";
		public static string Rozkaz_niemozliwy_w_trybie_transakcji = "Rozkaz niemożliwy w trybie transakcji";
		public static string rozmiar = "rozmiar";
		public static string Rozpoczecie_transakcji = "Rozpoczęcie transakcji";
		public static string Rozpoczeto_pobieranie_danych_z_kopii_elektronicznej = "Rozpoczęto pobieranie danych z kopii elektronicznej";
		public static string Rozpoczeto_pobieranie_listy_plikow = "Rozpoczęto pobieranie listy plików";
		public static string Rozpoczeto_pobieranie_pliku = "Rozpoczęto pobieranie pliku";
		public static string Sciezka = "Ścieżka";
		public static string Sciezka_danych = "Ścieżka danych";
		public static string Sekwencja_nieobslugiwana = "Sekwencja nieobsługiwana";
		public static string Serializacja = "Serializacja";
		public static string Serwisowe_kasowanie_licznikow = "Serwisowe kasowanie liczników";
		public static string Skasowana_pamiec_RAM = "Skasowana pamięć RAM";
		public static string Skojarzenie_plikow_ekps = "Skojarzenie plików ekps";
		public static string Sposob_wyboru = "Sposób wyboru";
		public static string Sprawdz_aktualizacje = "Sprawdź &aktualizację";
		public static string Sprawdzaj_aktualizacje_przy_uruchomieniu_okresowo = "&Sprawdzaj aktualizację przy uruchomieniu (okresowo)";
		public static string Sprawdzenie_spojnosci_karty = "Sprawdzenie spójności karty";
		public static string SPRZEDAZ_LACZNA = "SPRZEDAŻ ŁĄCZNA";
		public static string Sprzedaz_lacznie = "Sprzedaż łącznie";
		public static string Sprzedaz_opakowan_lacznie = "Sprzedaż opakowań łącznie";
		public static string Sprzedaz_towarow = "Sprzedaż towarów";
		public static string Sprzedaz_towaru = "Sprzedaż towaru";
		public static string Sprzedaz_w_calym_okresie = "Sprzedaż w całym &okresie";
		public static string Sprzedaz_w_wybranym_dniu_godzinowo = "Sprzedaż w wybranym dniu &godzinowo";
		public static string Sprzedazzwrot_opakowan = "Sprzedaż/zwrot opakowań";
		public static string Stan_kasy = "Stan kasy";
		public static string Stan_weryfikacji = "Stan weryfikacji";
		public static string Status_polaczenia = "Status połączenia";
		public static string Statystyki_doby = "Statystyki doby";
		public static string Stawka = "Stawka";
		public static string Stawka_VAT = "Stawka VAT";
		public static string Stawki_VAT = "Stawki VAT";
		public static string Strona = "Strona";
		public static string Suma_wartosci = "Suma wartości";
		public static string Suma_wartosci_bez_rabatow_i_narzutow_na_paragon = "Suma wartości (bez rabatów i narzutów na paragon)";
		public static string Suma_wartosci_sprzedazy_bruttow_poszczegolnych_stawkach = "Suma wartości sprzedaży brutto\nw poszczególnych stawkach:";
		public static string Sumuje_wartosci_dla_poszczegolnych_stawek = "Sumuje wartości dla poszczególnych stawek";
		public static string tak = "tak";
		public static string tel____ = "tel. (00) 000 00 00";
		/// <summary>
		/// Takes two String.Format arguments. A translation may move {1} before {0}, because
		/// String.Format fills placeholders by index, not by the order they appear in.
		/// </summary>
		public static string TELNELIX_Analiza_sprzedazy_wersja__Wydrukowano_ = "TELNELIX Analiza sprzedaży wersja {0}. Wydrukowano: {1}";
		public static string Termin_waznosci_programu_minal = "Termin ważności programu minął!";
		public static string Test_dlugotrwaly = "Test długotrwały";
		public static string Test_drukarki = "Test drukarki";
		public static string Test_pamieci_PROM = "Test pamięci PROM";
		public static string Test_zapeln_pamieci_flash_EJ = "Test zapełn. pamięci flash EJ";
		public static string Timeout_odbierania = "Timeout odbierania";
		/// <summary>
		/// Like the OPAKOWANIA header: a leading CR LF, a section title, then a padded four-column
		/// header line ending in CR LF.
		/// </summary>
		public static string TOWARY__Nazwa_towaru____________________________VAT_____Ilosc______Wartosc___ = "\r\nTOWARY\r\n  Nazwa towaru                          |  VAT  |   Ilość    |  Wartość   |\r\n";
		public static string Transakcje_przeterminowane = "Transakcje przeterminowane";
		public static string Trwa_weryfikacja_karty = "Trwa weryfikacja karty";
		public static string Trwa_zapis_na_karte = "Trwa zapis na kartę";
		public static string Tryb_fiskalny = "Tryb fiskalny";
		public static string Tworze_katalog = "Tworzę katalog";
		public static string Typ_kopii = "Typ kopii";
		public static string uslugaCzasowa = "Usługi czasowe";
		public static string UslugiCzasowe_lacznie = "Usługi czasowe łącznie";
		public static string uslugiCzasoweDziennie = "Usługi &czasowe w wybranym dniu godzinowo";
		public static string uslugiCzasoweExportDziennie = "Usługi czasowe w wybranym dniu";
		public static string uslugiCzasoweExportDzienPoDniu = "Usługi czasowe dzień po dniu";
		public static string uslugiCzasoweExportTotal = "Usługi czasowe łącznie";
		public static string uslugiCzasoweLacznie = "&Usługi czasowe w całym okresie";
		public static string Ustawienia = "Ustawienia";
		public static string Ustawienie_daty_i_czasu = "Ustawienie daty i czasu";
		public static string Ustawienie_stawek = "Ustawienie stawek";
		public static string Usun_filtr_podgladu = "Usuń filtr podglądu";
		public static string Usun_plik_doby_z_dysku = "&Usuń plik doby z dysku";
		public static string Usunietych_katalogow = "Usuniętych katalogów";
		public static string Usunietych_plikow = "Usuniętych plików";
		public static string Uwzgledniaj_paragony_anulowane = "Uwzględniaj paragony &anulowane";
		public static string Uwzgledniaj_sprzedaz_tylko_w_godzinach = "Uwzględniaj sprzedaż tylko w godzinach";
		public static string Uwzglednienie_paragonow_anulowanych = "Uwzględnienie paragonów anulowanych";
		public static string Uzywaj_domyslnej_sciezki_otwarcia = "&Używaj domyślnej ścieżki otwarcia";
		public static string W_danych_kopii_sa_bledy = "W danych kopii są błędy";
		public static string w_dniu = "w dniu";
		public static string W_podanej_lokalizacji_znaleziono_wiecej_niz__plik_indexxml = "W podanej lokalizacji znaleziono więcej niż 1 plik index.xml";
		/// <summary>
		/// Two sentences split by \n, the second a yes-or-no question. The field name runs them
		/// together.
		/// </summary>
		public static string W_podanej_sciezce_znajduja_sie_pliki_niebedace_czescia_danych_kopii_elektronicznejCzy_chcesz_je_usunac = "W podanej ścieżce znajdują się pliki niebędące częścią danych kopii elektronicznej\nCzy chcesz je usunąć?";
		public static string Waluta = "Waluta";
		public static string Wartosc = "Wartość";
		public static string Wartosc_calk_zwrotow = "Wartość całk. zwrotów";
		public static string Wartosc_calkowita = "Wartość całkowita";
		public static string Wartosc_raportu_dobowego = "Wartość raportu dobowego";
		public static string Wartosc_sp = "Wartość sp.";
		public static string Wartosc_sp_opakowan = "Wartość sp. opakowań";
		public static string Wartosc_sprzedazy = "Wartość sprzedaży";
		public static string Wartosc_sprzedazy_opakowan = "Wartość sprzedaży opakowań";
		public static string Wartosc_zw = "Wartość zw.";
		public static string Wartosc_zwrotow = "Wartość zwrotów";
		public static string Wartosc_zwrotow_opakowan = "Wartość zwrotów opakowań";
		public static string Wedlug_dat_raportow = "Według &dat raportów";
		public static string Wedlug_numerow_raportow = "Według &numerów raportów";
		public static string Wersja = "Wersja";
		public static string Weryfikacja_danych = "Weryfikacja danych";
		public static string Weryfikacja_faktury = "Weryfikacja faktury";
		public static string Weryfikacja_karty = "&Weryfikacja karty...";
		public static string Weryfikacja_numeru_kontrolnego = "Weryfikacja numeru kontrolnego";
		public static string Weryfikacja_paragonu = "Weryfikacja paragonu";
		public static string Weryfikacja_programu = "Weryfikacja programu";
		public static string Weryfikuj = "W&eryfikuj";
		public static string Weryfikuje = "Weryfikuję...";
		/// <summary>
		/// The name of a Windows code page rather than a display text. It is still a public static
		/// string, so ustawDaneTekstow replaces it if a language file has an entry for it.
		/// </summary>
		public static string windows = "windows-1250";
		public static string Wlaczenie_zasilania = "Włączenie zasilania";
		public static string Wlaczono_logowanie_bledow_i_transmisji = "Włączono logowanie błędów i transmisji";
		public static string Wpisz_komentarz_do_eksportu = "Wpisz komentarz do eksportu";
		public static string Wplata_do_kasy = "Wpłata do kasy";
		public static string Wprowadzanie_naglowka = "Wprowadzanie nagłówka";
		public static string Wprowadzenie_naglowka = "Wprowadzenie nagłówka";
		public static string Wskazane_dane_kopii_elektronicznej_sa_prawidlowe = "Wskazane dane kopii elektronicznej są prawidłowe";
		public static string Wszystkich_plikow = "Wszystkich plików";
		public static string wszystkie_wydruki = "wszystkie wydruki";
		public static string Wszystko = "&Wszystko";
		public static string Wybierz_dane_do_wydruku = "Wybierz dane do wydruku";
		public static string Wybierz_etykiete_karty = "Wybierz etykietę karty!";
		public static string Wybierz_folder = "&Wybierz folder";
		public static string Wybierz_folder_z_danymi = "Wybierz folder z danymi...";
		public static string Wybierz_katalog = "Wybierz katalog!";
		public static string Wybierz_opcje_filtrowania = "Wybierz opcje filtrowania!";
		public static string Wybierz_towar_na_zakladce_sprzedazy_dziennej_lub_lacznej = "Wybierz towar na zakładce sprzedaży dziennej lub łącznej!";
		public static string Wybrany_jezyk_jest_juz_aktywny = "Wybrany język jest już aktywny";
		/// <summary>
		/// Its wording concerns a file made for an older program. Such a file lacks entries for
		/// newer fields, and ustawDaneTekstow leaves those in Polish, so part of the interface
		/// stays untranslated.
		/// </summary>
		public static string Wybrany_plik_jezyka_jest_przeznaczony_do_starszej_wersji_programuMoga_pojawic_sie_nieprawidlowosci_w_dzialaniuNa_pewno_zmienic = "Wybrany plik języka jest przeznaczony do starszej wersji programu.\nMogą pojawić się nieprawidłowości w działaniu.\nNa pewno zmienić?";
		public static string Wyczysc_parametry = "&Wyczyść parametry";
		public static string Wyczysc_pola = "W&yczyść pola";
		public static string Wydruk = "Wydruk";
		public static string Wydruk_do_pliku_pdf = "Wydruk do pliku pdf...";
		public static string Wydruk_filtrowanej_kopii_wydrukow = "Wydruk filtrowanej kopii wydruków";
		public static string Wydruk_kopii = "Wydruk kopii";
		public static string Wydruk_na_drukarke = "Wydruk na drukarkę...";
		public static string Wydruk_niefiskalny = "Wydruk niefiskalny";
		public static string Wydruk_z_kopii = "Wydruk z kopii";
		public static string Wydruk_z_kopii_elektronicznej = "Wydruk z kopii elektronicznej";
		public static string Wydruk_z_programu_TELNELIX_Analiza_Sprzedazy = "Wydruk z programu TELNELIX Analiza Sprzedaży";
		public static string Wydrukowano_wszystkie_dokumenty = "Wydrukowano wszystkie dokumenty";
		public static string Wykonac_odczyt_danych = "Wykonać odczyt danych?";
		public static string Wykonaj = "&Wykonaj";
		public static string Wykres_historii_ceny = "Wykres historii &ceny";
		public static string Wykres_historii_ilosci = "Wykres historii &ilości";
		public static string Wykres_sprzedazy = "&Wykres sprzedaży";
		public static string Wykresy = "Wykresy";
		public static string Wyplata_z_kasy = "Wypłata z kasy";
		public static string Wystapil_timeout_nadawania_modemu_kasowego_do_kasy = "Wystąpił timeout nadawania modemu kasowego do kasy";
		public static string Wystapil_timeout_odbierania_modemu_kasowego_z_kasy = "Wystąpił timeout odbierania modemu kasowego z kasy";
		/// <summary>
		/// The \n separates the warning from the sentence saying which value the sum was computed
		/// for.
		/// </summary>
		public static string Wystapily_towary_z_roznymi_stawkamiPoliczono_sume_dla_pierwszej_wartosci = "Wystąpiły towary z różnymi stawkami!\nPoliczono sumę dla pierwszej wartości.";
		public static string z = "z";
		public static string Zakonczono_pobieranie_listy_plikow = "Zakończono pobieranie listy plików";
		public static string Zakonczono_pobieranie_pliku = "Zakończono pobieranie pliku";
		public static string Zakonczonych_paragonow = "Zakończonych paragonów";
		public static string Zalaczenie = "Załączenie";
		public static string Zamkniecie_karty = "Zamknięcie karty";
		public static string Zamkniecie_zmiany = "Zamknięcie zmiany";
		public static string Zamknij = "&Zamknij";
		public static string Zapelnianie_pamieci_fiskalnej = "Zapełnianie pamięci fiskalnej";
		public static string Zapis_zostal_przerwany = "Zapis został przerwany";
		/// <summary>
		/// {0} takes the number of items saved. It mirrors Odczytano__poz, and both need the
		/// placeholder kept in a translation.
		/// </summary>
		public static string Zapisano__poz = "Zapisano {0} poz.";
		public static string Zapisz = "&Zapisz";
		public static string Zapisz_wydruk_do_pliku_PDF = "Zapisz wydruk do pliku PDF";
		/// <summary>
		/// The parentheses are part of the text, so it can be appended to another caption as a
		/// remark.
		/// </summary>
		public static string Zastosowano_filtr_odczytu = "(Zastosowano filtr odczytu)";
		public static string Zastosuj_filtr = "&Zastosuj filtr";
		public static string zawiera_sie = "zawiera się";
		public static string Zaznacz_dane_do_wydruku = "Zaznacz dane do wydruku";
		public static string Zaznacz_wszystko = "Zaznacz wszystko";
		public static string Zaznaczaj_powtarzajace_sie_doby = "Zaz&naczaj powtarzające się doby";
		public static string Zaznaczaj_pozycje_anulowane = "Zaznaczaj &pozycje anulowane";
		public static string ze = "ze";
		public static string Zmiana_czasu_letnizimowy = "Zmiana czasu letni/zimowy";
		public static string Zmiana_daty_i_czasu = "Zmiana daty i czasu";
		public static string Zmiana_parametrow_polaczenia = "Z&miana parametrów połączenia";
		public static string Zmiana_waluty = "Zmiana waluty";
		public static string Zmiana_waluty_ewidencyjnej = "Zmiana waluty ewidencyjnej";
		public static string Zostaw_puste_pole = "&Zostaw puste pole";
		public static string Zweryfikowano_prawidlowo = "Zweryfikowano prawidłowo";
		public static string zweryfikowano_z_urzadzeniem = "zweryfikowano z urządzeniem";
		public static string Zweryfikowanych_nieprawidlowo = "Zweryfikowanych nieprawidłowo";
		public static string Zweryfikowanych_prawidlowo = "Zweryfikowanych prawidłowo";
		public static string Zwrot_i_sprzedaz_dla_opakowania = "Zwrot i sprzedaż dla opakowania";
		/// <summary>
		/// Last of the text fields. A new text is added as another public static string field, and
		/// polaTekstow picks it up with no list to update, while a language file needs an entry
		/// under the new name to translate it.
		/// </summary>
		public static string Zwroty_opakowan = "Zwroty opakowań";
	}
}
