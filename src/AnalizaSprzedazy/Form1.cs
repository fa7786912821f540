/*
 * Applies the selected language to the main window and holds the form's small dialog,
 * folder-picking and range-mode handlers. ustawInterfejs saves a few texts from the current
 * language, reloads Lang, and then relabels menus, controls and grid headers. It also passes
 * translated messages into the comm and lann modules and rebuilds dayViewer's table of printout
 * titles. It then rebuilds the filter summary from the stored filter flags and rewrites the
 * already-loaded day details, so a language switch needs no re-read. The other members show
 * message boxes, open a folder and pass it to preanaliza, show or hide the range inputs, and
 * update the splash progress from any thread.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Linq;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {

        private void ustawInterfejs()
        {
            // These four texts are read before Lang.ustawDaneTekstow runs, so they hold the
            // previous language's wording. The translation loop at the end of this method searches
            // for these old values and replaces them with the new ones inside day details that
            // were already loaded. If they were read after the reload, old and new would be the
            // same and loaded details would stay in the old language.
            string r_g = Lang.r_g, Nieznana_etykieta = Lang.Nieznana_etykieta, tak = Lang.tak, nie = Lang.nie;
            // Reloads the Lang texts. Every assignment below reads Lang after this call, so all of
            // it must stay below this line.
            Lang.ustawDaneTekstow();
            this.Text = Lang.Analiza_sprzedazy;
            // The version is added in parentheses after the translated title, giving the form
            // "<title> (<version label><wersja>)".
            this.Text += " (" + Lang.Wersja + wersja + ")";
            brakEtykiety = Lang._Doby_o_nieznanej_etykiecie_;
            opcjeFiltrowania = Lang.Brak_filtrowania_podgladu;
            //menuey        
            plikToolStripMenuItem.Text = Lang._Plik;
            wybierzFolderToolStripMenuItem.Text = Lang.Wybierz_folder;
            eksportujToolStripMenuItem.Text = Lang.Eksport_do_pliku;
            doxlsxToolStripMenuItem1.Text = Lang.Do_xlsx;
            dotxtToolStripMenuItem2.Text = Lang.Do_txt;
            doCsvToolStripMenuItem2.Text = Lang.Do_csv;
            dopdfToolStripMenuItem2.Text = Lang.Do_pdf;
            dohtmlToolStripMenuItem.Text = Lang.Do_html;
            drukowanieToolStripMenuItem.Text = Lang.Drukowanie;
            historiaWczytywanychFolderowMenuItem.Text = Lang.menuHistoria;
            koniecToolStripMenuItem.Text = Lang.Koniec;
            ProgramToolStripMenuItem.Text = Lang.Program;
            ustawieniaToolStripMenuItem.Text = Lang.Ustawienia;
            pomocMenuItem.Text = Lang.Pomoc;
            oprogramieToolStripMenuItem.Text = Lang._O_programie;
            sprawdźaktualizacjeToolStripMenuItem.Text = Lang.Sprawdz_aktualizacje;
            menuJezyki.Text = Lang.Jezyk;
            fiskalneToolStripMenuItem.Text = Lang.Fiskalne;
            połaczToolStripMenuItem.Text = Lang.__Polacz;
            kopiaDanychToolStripMenuItem.Text = Lang._Kopia_danych;
            weryfikacjaKartyToolStripMenuItem.Text = Lang.Weryfikacja_karty;
            eksportTowarówToolStripMenuItem.Text = Lang.Eksport_towarow;
            sprawdzenieSpójnościKartyToolStripMenuItem.Text = Lang.Sprawdzenie_spojnosci_karty;
            //panel ścieżek
            grupaSciezka.Text = Lang._Sciezka;
            //Panel wyboru fltrowania odczytu danych z plikó
            grupaParametryFiltrowania.Text = Lang.Parametry_filtrowania;
            labelNazwaTowaru.Text = Lang._Nazwa_towaru;
            grupaOkres.Text = Lang.Okres;
            rCalosc.Text = Lang.Calosc;
            rDaty.Text = Lang.Daty;
            rNumery.Text = Lang.Numery;
            lOd.Text = Lang.___od;
            lDo.Text = Lang._do;
            cSprzedazWGodzinach.Text = Lang.Uwzgledniaj_sprzedaz_tylko_w_godzinach;
            // The hour pickers get their caption and default time here, 00:00 and 23:59, so the
            // defaults span the whole day. Switching language therefore also resets any hour range
            // the user had entered.
            godzminOd.ustaw(Lang.___od, 00, 00);
            godzminDo.ustaw(Lang._do, 23, 59);
            cEtykieta.Text = Lang.__Etykieta_karty;
            cStawka.Text = Lang._Stawka_VAT;
            cAnulowane.Text = Lang.Uwzgledniaj_paragony_anulowane;
            pOdczyt.Text = Lang.Odczyt_danych;
            pWyczysc.Text = Lang.Wyczysc_parametry;
            toolTip.ToolTipTitle = Lang._Informacja;
            // The shortcut hints are plain text added to each tooltip. Nothing here binds the
            // keys, so the shortcuts must match this text by hand.
            exportDoXLSXToolButton.ToolTipText = Lang.Eksport_do_xlsx + " (Ctrl-X)";
            exportDoTxtToolButton.ToolTipText = Lang.Eksport_do_txt + " (Ctrl-T)";
            exportDoCsvToolButton.ToolTipText = Lang.Eksport_do_csv + " (Ctrl-D)";
            exportDoPdfToolButton.ToolTipText = Lang.Eksport_do_pdf + " (Ctrl-P)";
            exportDoHtmlToolButton.ToolTipText = Lang.Eksport_do_html + " (Ctrl-H)";
            drukowanieToolButton.ToolTipText = Lang._Drukuj + " (Ctrl-Shift-P)";
            chartsButton.ToolTipText = Lang.Wykresy + " (Ctrl-G)";
            plusButton.ToolTipText = Lang.Sumuje_wartosci_dla_poszczegolnych_stawek + " (Ctrl-1)";
            tbFiltr.ToolTipText = Lang.Usun_filtr_podgladu;
            bDrukujKopie.ToolTipText = Lang.Wydruk_filtrowanej_kopii_wydrukow + " (Ctrl-K)";
            //zakładki wyników
            listaDob.Columns[0].HeaderText = Lang._Numer_doby;
            listaDob.Columns[1].HeaderText = Lang._Data;
            listaDob.Columns[2].HeaderText = Lang.___Numer_unikatowy;

            tabSprzedaz.Text = Lang.__Sprzedaz;
            tabOpakowania.Text = Lang.Opak_zwr;
            tabLaczna.Text = Lang._Sprzedaz_calkowita;
            tabOpakowaniaLacznie.Text = Lang.Opak_zwr_lacznie;
            tabFiltr.Text = Lang.Filtr_podgladu;
            //tytuły kolumn w poszczegolnych tabach
            daneTowarow.Columns[0].HeaderText = Lang.Nazwa_towaru;
            // Column indexes don't follow the order of the assignments: in daneTowarow, column 1
            // is the VAT rate and column 2 the quantity.
            daneTowarow.Columns[2].HeaderText = Lang.Ilosc;
            daneTowarow.Columns[1].HeaderText = Lang.___Stawka_VAT;
            daneTowarow.Columns[3].HeaderText = Lang.__Wartosc;

            opakowania.Columns[0].HeaderText = Lang.Nazwa;
            opakowania.Columns[1].HeaderText = Lang.Ilosc_sp;
            opakowania.Columns[2].HeaderText = Lang.Wartosc_sp;
            opakowania.Columns[3].HeaderText = Lang.Ilosc_zw;
            opakowania.Columns[4].HeaderText = Lang.Wartosc_zw;

            // Column 1 of sprzedazLaczna gets no header here, so its header text stays the same
            // whatever language is chosen.
            sprzedazLaczna.Columns[0].HeaderText = Lang.Nazwa_towaru;
            sprzedazLaczna.Columns[2].HeaderText = Lang.Ilosc;
            sprzedazLaczna.Columns[3].HeaderText = Lang.__Wartosc;

            opakowaniaLacznie.Columns[0].HeaderText = Lang.Nazwa;
            opakowaniaLacznie.Columns[1].HeaderText = Lang.Ilosc_sp;
            opakowaniaLacznie.Columns[2].HeaderText = Lang.Wartosc_sp;
            opakowaniaLacznie.Columns[3].HeaderText = Lang.Ilosc_zw;
            opakowaniaLacznie.Columns[4].HeaderText = Lang.Wartosc_zw;

            //zakładka Filtr podglądu
            cFiltAktywny.Text = Lang.Filtr_aktywny;
            labelFiltrNazwy.Text = Lang.Filtr_nazwy;
            labelFiltrowanyTekst.Text = Lang.Filtrowany_tekst;
            // The match modes are cleared and added again in a fixed order, so each index keeps
            // its meaning after a switch. Setting SelectedIndex to 0 resets the user's choice to
            // the first mode on every language change.
            cFiltr.Items.Clear();
            cFiltr.Items.Add(Lang.zawiera_sie);
            cFiltr.Items.Add(Lang.nie_zawiera_sie);
            cFiltr.Items.Add(Lang.jest_na_poczatku);
            cFiltr.Items.Add(Lang.jest_na_koncu);
            cFiltr.SelectedIndex = 0;
            labelIlosc.Text = Lang.___Ilosc;
            labelWartosc.Text = Lang.____Wartosc;
            // The chained assignment gives both "from" labels, and on the next line both "to"
            // labels, the same text.
            labelOd1.Text = labelOd2.Text = Lang.__od;
            labelDo1.Text = labelDo2.Text = Lang.____do;
            cPokazAnulowane.Text = Lang.Pokaz_tylko_pozycje_anulowane;
            pFiltruj.Text = Lang.Zastosuj_filtr;
            pWyczyscPola.Text = Lang.Wyczysc_pola;

            //menu podręczne do listy doby
            menuDobyUsunPlikZDysku.Text = Lang.Usun_plik_doby_z_dysku;
            menuDobyWykresSprzedazy.Text = Lang.Wykres_sprzedazy;
            menuDobyPokazWydruki.Text = Lang.Pokaz_wydruki______________CtrlF;
            menuDobyPokazRaport.Text = Lang.Pokaz_raport_dobowy___CtrlR;
            menuDobyWeryfikuj.Text = Lang.Weryfikuj;
            //zakładki wykresów
            godzinowyDlaWybranejDobyToolStripMenuItem.Text = Lang.Sprzedaz_w_wybranym_dniu_godzinowo;
            dobowyDlaCałegoOkresuToolStripMenuItem.Text = Lang.Sprzedaz_w_calym_okresie;
            ilośćParagonówToolStripMenuItem.Text = Lang.Ilosc_paragonow_w_wybranym_dniu_godzinowo;
            iloscParagonowWCalymOkresieMenuItem.Text = Lang.Ilosc_paragonow_w_calym_okresie;
            formyPłatnościToolStripMenuItem.Text = Lang.Formy_platnosci_w_wybranym_dniu_godzinowo;
            platnosciWCalymOkresieMenuItem.Text = Lang.Formy_platnosci_w_calym_okresie;
            bestselleryToolStripMenuItem.Text = Lang.Bestsellery_w_wybranym_dniu;
            bestselleryZaCałyOkresToolStripMenuItem.Text = Lang.Bestsellery_w_calym_okresie;
            historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Text = Lang.Historia_ceny_sprzedazy_produktu_w_wybranym_dniu;
            historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Text = Lang.Historia_ceny_sprzedazy_produktu_w_calym_okresie;
            usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Text = Lang.uslugiCzasoweDziennie;
            usługiCzasoweWCałymOkresieToolStripMenuItem.Text = Lang.uslugiCzasoweLacznie;
            // Both the single-day and whole-period sales chart menus share one caption through a
            // chained assignment.
            sprzedażToolStripMenuItem.Text = SprzedażCalaMenuSTrip.Text = Lang._Sprzedaz;
            wydrukNaDrukarke.Text = Lang.Wydruk_na_drukarke;
            wydrukDoPdfa.Text = Lang.Wydruk_do_pliku_pdf;
            labelInfo.Text = Lang.Brak_zakonczonych_paragonow;
            platnosciLacznie = Lang.Platnosci_lacznie;
            uslugiCzasoweLacznie = Lang.UslugiCzasowe_lacznie;
            // The total entry is relabeled only when the dropdown has more than one item, and it
            // is taken to be the last one. With 3 items, only index 2 gets the new "total" text.
            // The other entries keep their text, and with 0 or 1 items nothing changes.
            if (usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItems.Count>1)
            {
              usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItems[usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItems.Count - 1].Text = uslugiCzasoweLacznie;
            }
            //weryfikacja zmiennych w module 
            comm.verifiedOK = Lang.Zweryfikowano_prawidlowo;
            comm.notVerified = Lang.Dane_nie_zostaly_zweryfikowane_prawidlowo;
            //odpowiedzi modułu
            comm.odpDF5e[1] = Lang._Skasowana_pamiec_RAM;
            comm.odpDF5e[900] = Lang.Brak_karty;
            comm.odpDF5e[911] = Lang.Trwa_zapis_na_karte;
            comm.odpDF5e[905] = Lang.Dane_na_karcie_uszkodzone;
            comm.odpDF5e[910] = Lang.Brak_danych_na_karcie;
            comm.odpDF5e[908] = Lang.Trwa_weryfikacja_karty;
            comm.odpDF5e[904] = Lang.Karta_obca;
            comm.odpDF5e[108] = Lang.Parametr_poza_zakresem;
            comm.odpDF5e[921] = Lang.Blad_poczas_backupu_karty;
            comm.odpDF5e[923] = Lang.Blad_otwarcia_pliku;
            comm.odpDF5e[924] = Lang.Brak_danych_z_kopii_elektronicznej;
            comm.odpDF5e[1004] = Lang.Brak_papieru;
            // lann gets the translated message used when it meets a connected device it doesn't
            // handle.
            lann.devNotSupported = Lang.Program_nie_obsluguje_podlaczonego_urzadzenia;

            //tłumaczenie ram wydruku
            dayViewer.printDictionary.Clear();
            dayViewer.printDictionary.Add("rcpt", Lang.Paragon); //tryb fiskalny
            dayViewer.printDictionary.Add("rep.day", Lang._____Raport_dobowy);
            dayViewer.printDictionary.Add("rep.x", Lang._Raport_finansowy_podatkowy);
            dayViewer.printDictionary.Add("package", Lang.Sprzedazzwrot_opakowan);
            dayViewer.printDictionary.Add("rep.set_vat", Lang._Ustawienie_stawek);
            dayViewer.printDictionary.Add("rep.serv.fmstat", Lang._Raport_stanu_modulu);
            dayViewer.printDictionary.Add("rep.set_ram", Lang._Ustawienie_daty_i_czasu);
            dayViewer.printDictionary.Add("rep.test_fiscal_memory", Lang._Test_pamieci_PROM);
            dayViewer.printDictionary.Add("rep.konfig", Lang._Raport_konfiguracji);
            dayViewer.printDictionary.Add("rep.dealer_sales.x", Lang._Raport_sprzedawcow);
            dayViewer.printDictionary.Add("rep.dealer_sales.z", Lang.Raport_sprzedawcow);
            dayViewer.printDictionary.Add("rep.item", Lang.Raport_danych_o_towarach);
            dayViewer.printDictionary.Add("pay.in", Lang._Wplata_do_kasy);
            dayViewer.printDictionary.Add("pay.out", Lang._Wyplata_z_kasy);
            dayViewer.printDictionary.Add("rep.edit_card", Lang.Raport_edycji_karty);
            dayViewer.printDictionary.Add("rep.item_stat", Lang.Raport_statystyczny_towarow);
            dayViewer.printDictionary.Add("rep.item_used", Lang.Raport_towarow_nieuzywanych);
            dayViewer.printDictionary.Add("rep.package.x", Lang._Raport_zwrotow_opakowan);
            dayViewer.printDictionary.Add("rep.package.z", Lang.Raport_zwrotow_opakowan);
            dayViewer.printDictionary.Add("rep.sales_item.x", Lang.Raport_szczegolowy_sprzedazy);
            dayViewer.printDictionary.Add("rep.sales_item.z", Lang.__Raport_szczegolowy_sprzedazy);
            dayViewer.printDictionary.Add("rep.sales_hour", Lang.Raport_godzinowy);
            dayViewer.printDictionary.Add("pay.in_first", Lang._Otwarcie_zmiany);
            dayViewer.printDictionary.Add("rep.clerk.x", Lang.Stan_kasy);
            dayViewer.printDictionary.Add("rep.clerk.z", Lang.Zamkniecie_zmiany);
            dayViewer.printDictionary.Add("rep.group.x", Lang._Raport_sprzedazy_wg_grup);
            dayViewer.printDictionary.Add("rep.group.z", Lang.Raport_sprzedazy_wg_grup);
            dayViewer.printDictionary.Add("rep.set_datetim", Lang.Zmiana_daty_i_czasu);
            dayViewer.printDictionary.Add("rep.set_datetime", Lang._Zmiana_daty_i_czasu);
            dayViewer.printDictionary.Add("rep.next_maintenance", Lang.Przeglad_serwisowy);
            dayViewer.printDictionary.Add("rep.change_currency", Lang.Zmiana_waluty);
            dayViewer.printDictionary.Add("rep.change_currency_warning", Lang._Zmiana_waluty);
            dayViewer.printDictionary.Add("rep.const_text", Lang._Raport_opisow_stalych);
            dayViewer.printDictionary.Add("rep.day_warning", Lang.Zapelnianie_pamieci_fiskalnej);

            // Service printout types. Pairs such as serv.long_test and serv.end_long_test are
            // separate keys with separate titles.
            dayViewer.printDictionary.Add("serv.clear_counters", Lang._Serwisowe_kasowanie_licznikow);
            dayViewer.printDictionary.Add("serv_test_printer", Lang.Test_drukarki);
            dayViewer.printDictionary.Add("serv.long_test", Lang._Test_dlugotrwaly);
            dayViewer.printDictionary.Add("serv.end_long_test", Lang.Test_dlugotrwaly);
            dayViewer.printDictionary.Add("serv.set_header", Lang._Wprowadzenie_naglowka);
            dayViewer.printDictionary.Add("rep.set_header", Lang._Kontrolny_wydruk_naglowka);
            dayViewer.printDictionary.Add("rep.change_item", Lang.Raport_zmian_towarow);
            dayViewer.printDictionary.Add("rep.ej_ack", Lang.Potwierdzenie_zapisu_na_karte);
            dayViewer.printDictionary.Add("rep.ej_carrier", Lang._Zamkniecie_karty);
            dayViewer.printDictionary.Add("rep.verify", Lang.Weryfikacja_numeru_kontrolnego);
            dayViewer.printDictionary.Add("inv", Lang._Faktura_VAT);
            dayViewer.printDictionary.Add("rep.power_on", Lang.Wlaczenie_zasilania);
            dayViewer.printDictionary.Add("sysmessage", Lang.Komunikat_systemowy);
            dayViewer.printDictionary.Add("error", Lang.Komunikat_bledu);
            dayViewer.printDictionary.Add("callservice", Lang.Rapserw_wezwij_serwis);
            dayViewer.printDictionary.Add("rep.set_posid", Lang.Rap_zmiany_terminalaoperatora);
            //dodatkowe
            dayViewer.printDictionary.Add("ej_close_carrier", Lang.Zamkniecie_karty);
            dayViewer.printDictionary.Add("ej_ack_nak", Lang.__Potwierdzenie_zapisu_na_karte);
            dayViewer.printDictionary.Add("ej_fill", Lang.Test_zapeln_pamieci_flash_EJ);
            dayViewer.printDictionary.Add("cable_disconnect", Lang.Status_polaczenia);
            dayViewer.printDictionary.Add("pay.transfer", Lang.Rap_transferu_srodkow);
            dayViewer.printDictionary.Add("pay.inout", Lang.Rap_wplat_i_wyplat);
            dayViewer.printDictionary.Add("rep.payments", Lang.Raport_platnosci);
            dayViewer.printDictionary.Add("rep.categories", Lang.Raport_kategorii);
            dayViewer.printDictionary.Add("rep.departments", Lang.Raport_departamentow);
            dayViewer.printDictionary.Add("rep.operators", Lang.Raport_kasjerow);
            dayViewer.printDictionary.Add("form", Lang.Formatka);
            dayViewer.printDictionary.Add("serv.codepage", Lang.Rap_serw_stron_kodowych);
            dayViewer.printDictionary.Add("serv.version", Lang.Rap_serw_wersji);
            dayViewer.printDictionary.Add("serv.block", Lang.Raport_towarow_zablokowanych);
            dayViewer.printDictionary.Add("serv.recs", Lang.Rap_serw_rekordow);
            dayViewer.printDictionary.Add("serv.fmstat", Lang.Rap_pamieci_fiskalnej);
            dayViewer.printDictionary.Add("serv.stat", Lang.Raport_statystyczny);
            dayViewer.printDictionary.Add("serv.long", Lang.__Test_dlugotrwaly);
            dayViewer.printDictionary.Add("serv.info", Lang.Raport_modulu_fiskalnego);
            dayViewer.printDictionary.Add("cap", Lang.Raport_opisow_stalych);
            dayViewer.printDictionary.Add("login", Lang.Logowanie_serwisanta);
            dayViewer.printDictionary.Add("menu", Lang.Menu);
            dayViewer.printDictionary.Add("rep.mnt", Lang.Raport_miesieczny);
            dayViewer.printDictionary.Add("rep.tot", Lang.Raport_totalizerow);
            dayViewer.printDictionary.Add("rep.current_vat", Lang.Raport_aktualnych_stawek_VAT);
            dayViewer.printDictionary.Add("rep.all_vat", Lang.Raport_stawek_VAT);
            dayViewer.printDictionary.Add("rep.period", Lang.Raport_okresowy);
            dayViewer.printDictionary.Add("rep.items", Lang.Raport_towarow);
            dayViewer.printDictionary.Add("rep.init_unblock_ram", Lang.Odblokowanie_pamieci_RAM);
            dayViewer.printDictionary.Add("rep.init_unblock_fm", Lang.Odblokowanie_pamieci_fiskalnej);
            dayViewer.printDictionary.Add("rep.init_euro_mode", Lang.Zmiana_waluty_ewidencyjnej);
            dayViewer.printDictionary.Add("rep.init_serial", Lang.Serializacja);
            dayViewer.printDictionary.Add("rep.init_fiscal", Lang.Fiskalizacja);
            dayViewer.printDictionary.Add("inv.verify", Lang.Weryfikacja_faktury);
            dayViewer.printDictionary.Add("rcpt.verify", Lang.Weryfikacja_paragonu);
            dayViewer.printDictionary.Add("rcpt_training_copy", Lang.Kopia_paragonu_w_trybie_treningowym);
            dayViewer.printDictionary.Add("rcpt_training", Lang.Paragon_w_trybie_treningowym);
            dayViewer.printDictionary.Add("rcpt_copy", Lang.Kopia_paragonu);
            dayViewer.printDictionary.Add("rep.inventory", Lang._Raport_inwentaryzacyjny);
            dayViewer.printDictionary.Add("rep.app", Lang.Raport_z_aplikacji);
            dayViewer.printDictionary.Add("set_header", Lang.Wprowadzanie_naglowka);
            dayViewer.printDictionary.Add("rep.ej_sum", Lang.Raport_sum_kontrolnych);
            dayViewer.printDictionary.Add("rep.ej_history", Lang.Raport_historii_kopii);
            dayViewer.printDictionary.Add("rep.copy", Lang.Wydruk_z_kopii_elektronicznej);
            dayViewer.printDictionary.Add("card_charge", Lang._Karta_platnicza);
            dayViewer.printDictionary.Add("card_not_charge", Lang.Karta_platnicza);
            dayViewer.printDictionary.Add("rcpt_of_payment", Lang.Pokwitowanie_wplaty);
            dayViewer.printDictionary.Add("rcpt_of_payment_reg", Lang.Pokw_wplaty__klient_zarejestrowany);
            dayViewer.printDictionary.Add("item_received_reg", Lang.Pokw_wyd_tow__klient_zarejestrowany);
            dayViewer.printDictionary.Add("doc_received", Lang.Potwierdzenie_wydania_dokumentu);
            dayViewer.printDictionary.Add("doc_turnon", Lang.Zalaczenie);
            dayViewer.printDictionary.Add("doc_transtart", Lang.Rozpoczecie_transakcji);
            dayViewer.printDictionary.Add("doc_posts", Lang.Numery_stanowisk);
            dayViewer.printDictionary.Add("doc_overdue_day", Lang.Potwierdzenie_wydr_zaleglych_rapdob);
            dayViewer.printDictionary.Add("doc_set_params", Lang.Parametry_kasy);
            dayViewer.printDictionary.Add("rcpt.orig", Lang.Paragon__oryginal);
            dayViewer.printDictionary.Add("rcpt.cancel", Lang.Paragon_anulowany__oryginal);
            dayViewer.printDictionary.Add("doc_articles", Lang._Raport_danych_o_towarach);
            dayViewer.printDictionary.Add("doc_template", Lang.Komunikat);
            dayViewer.printDictionary.Add("doc_overdue_tran", Lang.Transakcje_przeterminowane);
            dayViewer.printDictionary.Add("doc_time_shift", Lang.Zmiana_czasu_letnizimowy);
            dayViewer.printDictionary.Add("serv.change_datetime", Lang.__Zmiana_daty_i_czasu);
            dayViewer.printDictionary.Add("serv.access_codes", Lang.Kod_odblokowania);
            dayViewer.printDictionary.Add("parking.entry", Lang.Kwit);
            dayViewer.printDictionary.Add("rep.test", Lang.Weryfikacja_programu);
            dayViewer.printDictionary.Add("doc_superform", Lang.Wydruk_niefiskalny);


            //wymiana szablonu komunikatu z ramy
            if (etykiety!=null 
                && etykiety.Items.Count>0 
                && ((string)etykiety.Items[0]).StartsWith("***"))
            {
                etykiety.Items[0] = Lang._Doby_o_nieznanej_etykiecie_;
            }

            //modyfikacje już wykonanych operacji
            //opcje odczyutu
            opcjeWyboru = Lang.Opcje_filtrowania_odczytuFiltr_nazwy + "\t";
            if (!jestFiltrNazwy) opcjeWyboru += Lang.brak;
            else opcjeWyboru += filtrNazwy;
            //filtr dat/numerow
            opcjeWyboru += "\n" + Lang.Filtr_datnumerow + "\t";
            // A date range wins over a number range: numbers are shown only when jestFiltrDat is
            // false and jestFiltrNumerow is true, and "none" only when both are false.
            if (!jestFiltrDat && !jestFiltrNumerow) opcjeWyboru += Lang.brak;
            else if (jestFiltrDat) opcjeWyboru += Lang.od_dnia + " " + filtrDat1 + " " + Lang.do_dnia + " " + filtrdat2;
            else opcjeWyboru += Lang.od_numeru + " " + filtrNumerow1 + " " + Lang.do_numeru + " " + filtrNumerow2;
            //filtr etykiet
            opcjeWyboru += "\n" + Lang.Filtr_etykiety + "\t";
            if (jestFiltrEtykiet) opcjeWyboru += filtrEtykiet;
            else opcjeWyboru += Lang.brak;
            //filtr stawki
            opcjeWyboru += "\n" + Lang.Filtr_stawki_VAT + "\t";
            if (jestFiltrStawki) opcjeWyboru += filtrStawki;
            else opcjeWyboru += Lang.brak;
            // Unlike the lines above, the hour line adds its own ":" after the label, and it uses
            // a separate "whole day" text when no hour filter is set.
            if (jestFiltrGodzinowy)
                opcjeWyboru += "\n" + Lang.Filtr_godzinowy + ":\t" + Lang._od + " " + godzOd + " " + Lang.__do + " " + godzDo;
            else opcjeWyboru += "\n" + Lang.Filtr_godzinowy + ":\t" + Lang.brak_cala_doba;
            opcjeWyboru += "\n" + Lang.Uwzglednienie_paragonow_anulowanych + " \t";
            // The last line shows yes or no, depending on whether cancelled receipts were included
            // in the read.
            opcjeWyboru += uwzgledniajAnulowane ? Lang.tak : Lang.nie;

            //Tłumacznie odczytanych danych
            foreach (DataGridViewRow dgvr in listaDob.Rows)
            {
                string s = dgvr.Cells[4].Value.ToString();
                string[] tr = s.Split('\n');
                for (int n = 0; n < tr.Length; n++)
                {
                    string[] sp = tr[n].Split('\t');
                    switch (n)
                    {
                        case 0: sp[0] = Lang.Pierwszy_paragon; sp[1] = sp[1].Replace(r_g, Lang.r_g); break;
                        case 1: sp[0] = Lang._Ostatni_paragon; sp[1] = sp[1].Replace(r_g, Lang.r_g); break;
                        case 2: sp[0] = Lang.Anulowanych_paragonow; break;
                        case 3: sp[0] = Lang.Anulowanych_pozycji_w_zakonczonych_paragonach; break;
                        case 4: sp[0] = Lang._Etykieta_karty; sp[1] = sp[1].Replace(Nieznana_etykieta, Lang.Nieznana_etykieta); break;
                        case 6: sp[0] = Lang.____Numer_unikatowy; break;
                        case 7: sp[0] = Lang.Model; break;
                        // The yes/no value is swapped in two passes, first the old "yes" text and
                        // then the old "no" text, each replaced with the new language's word.
                        case 8: sp[0] = Lang.Tryb_fiskalny; sp[1] = sp[1].Replace(tak, Lang.tak).Replace(nie, Lang.nie); break;
                        case 9: sp[0] = Lang.Poczatek_doby; sp[1] = sp[1].Replace(r_g, Lang.r_g); break;
                        case 10: sp[0] = Lang.Koniec_doby; sp[1] = sp[1].Replace(r_g, Lang.r_g); break;
                        case 11: sp[0] = Lang.Waluta; break;
                        case 12: sp[0] = Lang.Stawki_VAT; break;
                    }
                    // The fields and lines are joined with the same separators they were split on,
                    // so the cell keeps the "label\tvalue" layout that this loop and the display
                    // expect.
                    tr[n] = String.Join("\t", sp);
                }
                dgvr.Cells[4].Value = String.Join("\n", tr);
            }
            // Runs the tab-change handler directly, so whatever it builds for the active tab is
            // rebuilt with the new texts. Application.DoEvents then handles pending messages, so
            // the window repaints in the new language before this method returns.
            taby_SelectedIndexChanged(this, new EventArgs());
            Application.DoEvents();
        }

        //interfejs-konsola
        public void blad(string s)
        {
            // Shows a modal error box owned by the form, with the translated "error" title and
            // only an OK button.
            MessageBox.Show(this, s, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void info(string s)
        {
            // Shows the same kind of modal box with the translated "information" title and an
            // information icon.
            MessageBox.Show(this, s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public DialogResult pytanie(string s)
        {
            // Button2 (No) is the default, so pressing Enter answers No. Callers must compare the
            // result with DialogResult.Yes to go ahead.
            return MessageBox.Show(this, s, Lang.Pytanie, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 
                MessageBoxDefaultButton.Button2);
        }

        private void wybierzFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When vuoleBR is set, mostraBR is shown instead and the folder dialog never opens.
            // The double-click on the path box goes through this same check.
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            try
            {
                // The dialog opens at the path already in the box, or at opcjeProgramu.openPath
                // when the box is empty.
                if (tSciezka.Text != "") fbd.SelectedPath = tSciezka.Text;
                else fbd.SelectedPath = opcjeProgramu.openPath;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    // sciezka and the text box are set before preanaliza runs, so anything it
                    // starts sees the new folder. If the dialog is cancelled, the old path and the
                    // loaded data stay as they were.
                    sciezka = fbd.SelectedPath;
                    tSciezka.Text = sciezka;
                    preanaliza(fbd.SelectedPath);
                }
            }
            catch(Exception w)
            {
                // Any exception from the dialog or from preanaliza is logged in full and also
                // shown to the user with its full text, including the stack trace.
                fileFunctions.loguj(w.ToString());
                blad(w.ToString());
            }
        }

        public void ustawStatus(string s)
        {
            // ustawStatus and pobierzStatus write and read the status bar text directly, so they
            // must be called on the form's thread.
            status.Text = s;
        }

        public string pobierzStatus()
        {
            return status.Text;
        }

        private void tSciezka_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the path box runs the same handler as the menu item, with the same
            // checks and the same error handling.
            wybierzFolderToolStripMenuItem_Click(sender, e);
        }

        private void rCalosc_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button being checked and for the one being
            // unchecked, so the visibility changes only when rCalosc becomes checked. In
            // whole-range mode, all range inputs and their from/to labels are hidden.
            if (rCalosc.Checked)
            {
                numer1.Visible = false; numer2.Visible = false; data1.Visible = false; data2.Visible = false;
                lOd.Visible = false; lDo.Visible = false;
            }
        }

        private void rDaty_CheckedChanged(object sender, EventArgs e)
        {
            if (rDaty.Checked)
            {
                // Date mode shows the two date pickers and hides the number boxes. The from/to
                // labels are visible in both range modes.
                numer1.Visible = false; numer2.Visible = false; data1.Visible = true; data2.Visible = true;
                lOd.Visible = true; lDo.Visible = true;
            }
        }

        private void rNumery_CheckedChanged(object sender, EventArgs e)
        {
            // This handler has no Checked test, so it runs both when rNumery is checked and when
            // it is unchecked. Each time, it shows the number boxes and hides the date pickers.
            numer1.Visible = true; numer2.Visible = true; data1.Visible = false; data2.Visible = false;
            lOd.Visible = true; lDo.Visible = true;
        }

        private void pWyczysc_Click(object sender, EventArgs e)
        {
            tNazwa.Text = "";
            // Checking rCalosc raises its CheckedChanged, which hides the range inputs. Setting
            // wStawka.SelectedIndex to 0 needs the list to have at least one item. The hour range
            // and the cancelled-receipts option are not reset here.
            rCalosc.Checked = true;
            wStawka.SelectedIndex = 0;
            cStawka.Checked = false;
            cEtykieta.Checked = false;
        }

        private void koniecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void oProgramieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the about window as a modal dialog owned by the form and passes it the version
            // string.
            new oProgramie(wersja).ShowDialog(this);
        }

        /// <summary>
        /// This delegate matches ustawSplash, so the method can marshal a call to itself onto the
        /// splash form's thread.
        /// </summary>
        private delegate void ustawSplashDelegate(string s, int i, int max);

        private void ustawSplash(string s, int i, int max = 0)
        {
            // The splash starts on its own thread; until its window exists, InvokeRequired would
            // answer false and a quick job could finish before the splash can be closed.
            while (t1.IsAlive && (splash == null || !splash.IsHandleCreated)) System.Threading.Thread.Sleep(10);
            // When called from a worker thread, the call is marshalled through Invoke to the
            // splash's thread, and the worker waits until it is done. The second pass then takes
            // the else branch, as does a call after t1 has ended (Mono keeps the handle of a
            // splash whose thread died, and an Invoke to it would wait for ever).
            if (splash.InvokeRequired && t1.IsAlive)
            {
                ustawSplashDelegate ssd = new ustawSplashDelegate(ustawSplash);
                splash.Invoke(ssd, new object[] { s, i, max });
            }
            else
            {
                // Once thread t1 has stopped, updates are ignored, so late calls from a finished
                // load don't touch the splash.
                if (!t1.IsAlive) return;
                if (splash != null)
                    try
                    {
                        // Each argument acts only when it holds a value: max > 0 sets the maximum,
                        // a non-empty s sets the text, and i > 0 sets the progress. For example,
                        // ustawSplash("", 5, 0) only moves the bar to 5. The maximum is set first,
                        // so a value in the same call is checked against the new limit.
                        if (max > 0) splash.progres.Maximum = max;
                        if (s != "") splash.setText(s);
                        if (i > 0) splash.ustawProgres(i);
                    }
                    catch (Exception ex)
                    {
                        // An exception from these updates is logged together with the bar's
                        // current Value and Maximum. It is not rethrown, so the load goes on.
                        fileFunctions.loguj(ex.ToString() + "\n" +
                            splash.progres.Value + "; " +
                            splash.progres.Maximum);
                    }
            }
        }
    }
}
