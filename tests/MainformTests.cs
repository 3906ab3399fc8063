/*
 * NUnit tests that drive the manager's main window as a user would, reaching its private designer
 * fields through reflection. SetUp gives each test a fresh temporary folder holding copies of the
 * sample wic_ds.ini and mapcycle.txt, then creates and shows a mainform; TearDown closes the form
 * and deletes the folder. Feld reads a private field, Klick presses a button, Einlesen fakes OK in
 * the open dialog, and Status reads the status strip. Most tests first read the ini, which enables
 * the other controls, then change controls, press buttons and check the status text, the control
 * values or the files on disk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace WICDS_Manager.Tests
{
	/// <summary>
	/// Tests des Hauptfensters, bedient über seine Knöpfe, mit einer Kopie der Beispiel-ini aus stubs/wic_ds/.
	/// </summary>
	[TestFixture]
	public class MainformTests
	{
		/// <summary>
		/// Two levels above the output folder, e.g. C:\proj\bin\Debug\ becomes C:\proj, where the
		/// stubs and bin/server folders are expected.
		/// </summary>
		static readonly string wurzel = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../.."));
		mainform form;
		string ordner;
		
		[SetUp]
		public void Vorbereiten()
		{
			// The "N" GUID format gives 32 hex digits without hyphens, so each test gets its own
			// empty folder and cannot see files left by another test.
			ordner = Path.Combine(Path.GetTempPath(), "wicds-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(ordner);
			// Both files are needed because reading the ini also reads the map cycle file;
			// wic_ds.exe is deliberately not copied, so the start test can see the failure first.
			foreach (string datei in new string[] {"wic_ds.ini", "mapcycle.txt"})
				File.Copy(Path.Combine(wurzel, "stubs/wic_ds/" + datei), Path.Combine(ordner, datei));
			form = new mainform();
			// Showing matters because PerformClick raises Click only when the button can be
			// selected, which needs a visible and enabled control.
			form.Show();
		}
		
		[TearDown]
		public void Aufraeumen()
		{
			form.Close();
			form.Dispose();
			Directory.Delete(ordner, true);
		}
		
		static T Feld<T>(Form f, string name)
		{
			// GetField returns null for a misspelled name, so a wrong name fails here with a
			// NullReferenceException, and a wrong T fails with an InvalidCastException; the static
			// form takes any form, so it also works on the window created by the entry point.
			return (T) typeof(mainform).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
		}
		
		T Feld<T>(string name)
		{
			return Feld<T>(form, name);
		}
		
		string Status
		{
			get { return Feld<ToolStripStatusLabel>("toolStripStatusLabel1").Text; }
		}
		
		void Klick(string knopf)
		{
			Feld<Button>(knopf).PerformClick();
		}
		
		// Wie "wic_ds.ini einlesen": die Datei wird im Dialog gewählt und mit OK bestätigt.
		void Einlesen(string datei)
		{
			OpenFileDialog dialog = Feld<OpenFileDialog>("openFileDialog1");
			dialog.FileName = Path.Combine(ordner, datei);
			// Calling the protected OnFileOk raises FileOk as if OK had been pressed, without
			// showing the modal dialog; the form's handler then reads FileName set just above.
			typeof(FileDialog).GetMethod("OnFileOk", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] {new CancelEventArgs()});
		}
		
		string Wert(string[] zeilen, string schluessel)
		{
			return zeilen[Array.IndexOf(zeilen, "[" + schluessel + "]") + 1];
		}
		
		bool Freigeschaltet
		{
			get {
				// True only when all five controls are enabled; the read button is left out
				// because it stays enabled before and after reading.
				return Feld<TabControl>("tabControl1").Enabled && Feld<Button>("buttonSpeichern").Enabled && Feld<Button>("buttonZurueck").Enabled
					&& Feld<Button>("buttonStart").Enabled && Feld<Button>("buttonStop").Enabled;
			}
		}
		
		/// <summary>
		/// Recursively maps each control's Name to its Text; later controls overwrite earlier ones
		/// with the same name, and tool strip items such as the status label are not controls and
		/// are not collected.
		/// </summary>
		static Dictionary<string, string> Texte(Control c, Dictionary<string, string> texte)
		{
			texte[c.Name] = c.Text;
			foreach (Control kind in c.Controls)
				Texte(kind, texte);
			return texte;
		}
		
		[Test]
		public void Programmstart_ZeigtInfoTabUndSperrtAllesBisZumEinlesen()
		{
			Form fenster = null;
			bool gesperrt = false;
			string tab = null, willkommen = null;
			EventHandler beimWarten = null;
			// The entry point blocks in its message loop until its window closes, so this handler
			// does the work once the loop goes idle, removing itself first so it runs only once.
			beimWarten = delegate {
				Application.Idle -= beimWarten;
				// The fixture's own form was opened in SetUp, so the newest open form, the last
				// one, is the window the entry point just created.
				fenster = Application.OpenForms[Application.OpenForms.Count - 1];
				tab = Feld<TabControl>(fenster, "tabControl1").SelectedTab.Name;
				willkommen = Feld<RichTextBox>(fenster, "richTextBoxWillkommen").Text;
				gesperrt = !Feld<TabControl>(fenster, "tabControl1").Enabled && !Feld<Button>(fenster, "buttonSpeichern").Enabled
					&& !Feld<Button>(fenster, "buttonZurueck").Enabled && !Feld<Button>(fenster, "buttonStart").Enabled
					&& !Feld<Button>(fenster, "buttonStop").Enabled && Feld<Button>(fenster, "buttonEinlesen").Enabled;
				// Closing this window ends the message loop, which lets Invoke return; values are
				// captured in locals and asserted afterwards.
				fenster.Close();
			};
			Application.Idle += beimWarten;
			typeof(mainform).Assembly.EntryPoint.Invoke(null, null);
			
			Assert.IsInstanceOf(typeof(mainform), fenster);
			Assert.AreEqual("tabInfo", tab);
			StringAssert.Contains("wic_ds.ini einlesen", willkommen);
			Assert.IsTrue(gesperrt);
		}
		
		[Test]
		public void Einlesen_FuelltAlleTabsUndSchaltetSieFrei()
		{
			Einlesen("wic_ds.ini");
			
			Assert.AreEqual("wic_ds.ini erfolgreich eingelesen.", Status);
			Assert.IsTrue(Freigeschaltet);
			Assert.AreEqual("WIC Testserver", Feld<TextBox>("textBoxGameName").Text);
			Assert.IsTrue(Feld<CheckBox>("checkBoxShowAdminTag").Checked);
			Assert.IsTrue(Feld<RadioButton>("radioButtonLan").Checked);
			Assert.AreEqual("Match", Feld<ComboBox>("comboBoxModus").Text);
			Assert.AreEqual(16, Feld<TrackBar>("trackBarMaxPlayers").Value);
			// The label mirrors the track bar, so after reading it shows the same 16.
			Assert.AreEqual("16", Feld<Label>("labelMaxPlayers2").Text);
			Assert.IsTrue(Feld<TextBox>("textBoxMaxTeamImbalanceCount").Enabled);
			Assert.AreEqual(new object[] {"do_Hometown", "as_Dome", "tw_Highway", "do_Riverbed"}, Feld<ListBox>("listBoxMapPool").Items);
			Assert.AreEqual(22, Feld<ListBox>("listBoxAlleMaps").Items.Count);
			Assert.AreEqual("Spieler vs Bots", Feld<ComboBox>("comboBoxBotMode").Text);
			Assert.IsTrue(Feld<GroupBox>("groupBoxPlayervsBots").Enabled);
			Assert.AreEqual("Russland / China", Feld<ComboBox>("comboBoxBotMode_PvsB_BotTeam").Text);
			Assert.AreEqual("Mittel", Feld<ComboBox>("comboBoxBotMode_AutoEven_BotDifficulty").Text);
			Assert.AreEqual("3", Feld<TextBox>("textBoxRoleId2_8").Text);
			Assert.IsFalse(Feld<CheckBox>("checkBoxUseCDKey").Checked);
			Assert.AreEqual("127.0.0.1", Feld<TextBox>("textBoxPrivateIP").Text);
		}
		
		[Test]
		public void Einlesen_FalscheDateiFehlendeMapCycleDateiOderUngueltigerWert_SchaltetNichtsFrei()
		{
			Einlesen("wic_ds.ini");
			// Same valid content under another name is rejected, so the name alone decides, and a
			// failed read disables the controls enabled by the first read.
			File.Copy(Path.Combine(ordner, "wic_ds.ini"), Path.Combine(ordner, "settings.ini"));
			Einlesen("settings.ini");
			Assert.AreEqual("Bitte eine wic_ds.ini oder server.ini auswählen!", Status);
			Assert.IsFalse(Freigeschaltet);
			
			File.Move(Path.Combine(ordner, "settings.ini"), Path.Combine(ordner, "server.ini"));
			// server.ini passes the name check, so the error now comes from the missing map cycle
			// file.
			File.Delete(Path.Combine(ordner, "mapcycle.txt"));
			Einlesen("server.ini");
			Assert.AreEqual("Die Map-Cycle-Datei konnte nicht eingelesen werden!", Status);
			Assert.IsFalse(Freigeschaltet);
			
			File.WriteAllText(Path.Combine(ordner, "mapcycle.txt"), "do_Xmas\n");
			// The replace matches only if the sample uses \n line endings, with each value on the
			// line after its bracketed key; the map cycle file is restored first so the value
			// check is what fails.
			File.WriteAllText(Path.Combine(ordner, "wic_ds.ini"), File.ReadAllText(Path.Combine(ordner, "server.ini")).Replace("[MaxPlayers]\n16", "[MaxPlayers]\n20"));
			Einlesen("wic_ds.ini");
			Assert.AreEqual("Ungültiger Wert in der Datei!", Status);
			Assert.IsFalse(Freigeschaltet);
		}
		
		[Test]
		public void Speichern_SchreibtDieGeaendertenWerteUndLaesstDenRestStehen()
		{
			string[] vorher = File.ReadAllLines(Path.Combine(ordner, "wic_ds.ini"));
			Einlesen("wic_ds.ini");
			Feld<TextBox>("textBoxGameName").Text = "Neuer Name";
			Feld<CheckBox>("checkBoxShowAdminTag").Checked = false;
			Feld<CheckBox>("checkBoxUseCDKey").Checked = true;
			Feld<RadioButton>("radioButtonInternet").Checked = true;
			Feld<ComboBox>("comboBoxModus").Text = "Clan-Match";
			Feld<TrackBar>("trackBarMinPlayers").Value = 4;
			Feld<ComboBox>("comboBoxBotMode").Text = "Erweitert";
			Feld<ComboBox>("comboBoxBotMode_PvsB_BotDifficulty").Text = "Schwer";
			Feld<ComboBox>("comboBoxBotMode_PvsB_BotTeam").Text = "USA / Nato";
			Feld<TextBox>("textBoxAIDefinition2_8").Text = "aggressiv";
			Feld<TextBox>("textBoxPortRange").Text = "48010";
			Klick("buttonSpeichern");
			
			Assert.AreEqual("Einstellungen gespeichert.", Status);
			string[] nachher = File.ReadAllLines(Path.Combine(ordner, "wic_ds.ini"));
			Dictionary<string, string> erwartet = new Dictionary<string, string> {
				{"GameName", "Neuer Name"}, {"ShowAdminTag", "0"}, {"UseCDKey", "yes"}, {"ReportToMassgate", "1"},
				{"ClanMatchFlag", "1"}, {"MinPlayers", "4"}, {"BotMode", "3"}, {"BotMode_PvsB_BotDifficulty", "2"},
				{"BotMode_PvsB_BotTeam", "0"}, {"BotMode_Advanced_Team2Bot8_AIDefinition", "aggressiv"}, {"GamePortRangeStart", "48010"}};
			// Equal line counts prove saving neither adds nor drops lines, which the line-by-line
			// comparison below relies on.
			Assert.AreEqual(vorher.Length, nachher.Length);
			for (int i = 0; i < vorher.Length; i++) {
				// Each line's key is the previous line with brackets trimmed, e.g. the line after
				// "[GameName]" must now read "Neuer Name"; key lines and the first line use keys
				// not in the dictionary and so must stay unchanged.
				string schluessel = i > 0 ? vorher[i - 1].Trim('[', ']') : "";
				Assert.AreEqual(erwartet.ContainsKey(schluessel) ? erwartet[schluessel] : vorher[i], nachher[i], "Zeile " + (i + 1));
			}
		}
		
		[Test]
		public void Zuruecksetzen_HoltDieWerteAusDerDateiZurueck()
		{
			Einlesen("wic_ds.ini");
			Feld<TextBox>("textBoxGameName").Text = "Geändert";
			Feld<CheckBox>("checkBoxStayOnTeam").Checked = true;
			Feld<CheckBox>("checkBoxAutoBalanceTeams").Checked = false;
			Feld<ComboBox>("comboBoxBotMode").Text = "Keine Bots";
			Feld<ListBox>("listBoxMapPool").Items.RemoveAt(0);
			Klick("buttonZurueck");
			
			Assert.AreEqual("Ungespeicherte Änderungen zurückgesetzt.", Status);
			Assert.AreEqual("WIC Testserver", Feld<TextBox>("textBoxGameName").Text);
			Assert.IsFalse(Feld<CheckBox>("checkBoxStayOnTeam").Checked);
			Assert.IsTrue(Feld<CheckBox>("checkBoxAutoBalanceTeams").Checked);
			Assert.IsTrue(Feld<TextBox>("textBoxMaxTeamImbalanceCount").Enabled);
			Assert.AreEqual("Spieler vs Bots", Feld<ComboBox>("comboBoxBotMode").Text);
			Assert.IsTrue(Feld<GroupBox>("groupBoxPlayervsBots").Enabled);
			Assert.AreEqual(4, Feld<ListBox>("listBoxMapPool").Items.Count);
			Assert.AreEqual(22, Feld<ListBox>("listBoxAlleMaps").Items.Count);
			// Resetting rereads the file without writing it, so the copy still matches the sample
			// byte for byte.
			Assert.AreEqual(File.ReadAllText(Path.Combine(wurzel, "stubs/wic_ds/wic_ds.ini")), File.ReadAllText(Path.Combine(ordner, "wic_ds.ini")));
			
			File.WriteAllText(Path.Combine(ordner, "wic_ds.ini"), File.ReadAllText(Path.Combine(ordner, "wic_ds.ini")).Replace("[MaxPlayers]\n16", "[MaxPlayers]\n20"));
			// The file is read again on reset, not taken from a cached copy, so the invalid value
			// written just above is reported.
			Klick("buttonZurueck");
			Assert.AreEqual("Ungültiger Wert in der Datei!", Status);
		}
		
		[Test]
		public void MapPool_KnoepfeAendernDenPoolUndSpeichernSchreibtIhnInDieMapCycleDatei()
		{
			Einlesen("wic_ds.ini");
			// The Maps tab is selected so its buttons are visible and PerformClick takes effect.
			Feld<TabControl>("tabControl1").SelectTab(Feld<TabPage>("tabMaps"));
			ListBox pool = Feld<ListBox>("listBoxMapPool");
			ListBox alle = Feld<ListBox>("listBoxAlleMaps");
			
			alle.SelectedItem = "as_Bridge";
			// Added maps are appended: the pool becomes H, D, T, R, as_Bridge, then my_Map from
			// the text box; moving tw_Highway up twice gives T, H, D, R, B, M.
			Klick("buttonNachRechts");
			Feld<TextBox>("textBoxEigeneMaps").Text = "my_Map";
			Klick("buttonNachRechts2");
			pool.SelectedItem = "tw_Highway";
			Klick("buttonEinsHoch");
			// The selection follows the moved entry, which the second move up depends on.
			Assert.AreEqual(1, pool.SelectedIndex);
			Klick("buttonEinsHoch");
			pool.SelectedItem = "do_Riverbed";
			Klick("buttonEinsRunter");
			pool.SelectedItem = "as_Dome";
			Klick("buttonNachLinks");
			Assert.AreEqual(new object[] {"tw_Highway", "do_Hometown", "as_Bridge", "do_Riverbed", "my_Map"}, pool.Items);
			
			Klick("buttonSpeichern");
			// Saving writes the pool one map per line in its list order.
			Assert.AreEqual(new string[] {"tw_Highway", "do_Hometown", "as_Bridge", "do_Riverbed", "my_Map"}, File.ReadAllLines(Path.Combine(ordner, "mapcycle.txt")));
		}
		
		[Test]
		public void MapPool_OhneAuswahlAendertSichNichts()
		{
			Einlesen("wic_ds.ini");
			Feld<TabControl>("tabControl1").SelectTab(Feld<TabPage>("tabMaps"));
			Feld<ListBox>("listBoxMapPool").SelectedIndex = -1;
			Feld<ListBox>("listBoxAlleMaps").SelectedIndex = -1;
			// With nothing selected in either list, every button must leave the pool as read from
			// the file.
			foreach (string knopf in new string[] {"buttonNachRechts", "buttonNachRechts2", "buttonNachLinks", "buttonEinsHoch", "buttonEinsRunter"})
				Klick(knopf);
			
			Assert.AreEqual(new object[] {"do_Hometown", "as_Dome", "tw_Highway", "do_Riverbed"}, Feld<ListBox>("listBoxMapPool").Items);
		}
		
		static bool ServerLaeuft(bool erwartet)
		{
			// Polls up to 50 times 100 ms, about five seconds, until the presence of a wic_ds
			// process matches the expectation, then returns the actual state.
			for (int i = 0; i < 50 && (Process.GetProcessesByName("wic_ds").Length > 0) != erwartet; i++)
				Thread.Sleep(100);
			return Process.GetProcessesByName("wic_ds").Length > 0;
		}
		
		[Test]
		public void ServerStartenUndStoppen_StartetDenStandInUndBeendetIhn()
		{
			Einlesen("wic_ds.ini");
			Klick("buttonStart");
			// No wic_ds.exe lies beside the ini yet, so starting fails.
			Assert.AreEqual("wic_ds.exe konnte nicht gestartet werden!", Status);
			
			File.Copy(Path.Combine(wurzel, "bin/server/wic_ds.exe"), Path.Combine(ordner, "wic_ds.exe"));
			Klick("buttonStart");
			Assert.AreEqual("Server gestartet.", Status);
			Assert.IsTrue(ServerLaeuft(true));
			
			Klick("buttonStop");
			Assert.AreEqual("Server gestoppt.", Status);
			Assert.IsFalse(ServerLaeuft(false));
			
			// The path points to a maps folder that was never created, so writing the map cycle
			// file fails and the server is not started.
			Feld<TextBox>("textBoxMapCycleDatei").Text = "maps/mapcycle.txt";
			Klick("buttonStart");
			Assert.AreEqual("Die Map-Cycle-Datei konnte nicht gespeichert werden!", Status);
			Assert.IsFalse(ServerLaeuft(true));
		}
		
		[Test]
		public void Sprachwechsel_StelltFensterUndMeldungenUmUndDeutschGibtDieTexteDesDesignersZurueck()
		{
			Dictionary<string, string> designer;
			using (mainform neu = new mainform())
				designer = Texte(neu, new Dictionary<string, string>());
			Klick("buttonEnglish");
			Assert.AreEqual("Save", Feld<Button>("buttonSpeichern").Text);
			Assert.AreEqual("Server options", Feld<TabPage>("tabServeroptionen").Text);
			StringAssert.Contains("Read wic_ds.ini", Feld<RichTextBox>("richTextBoxWillkommen").Text);
			
			Klick("buttonGerman");
			// German must restore every control's text, not only those English changed.
			Assert.AreEqual(designer, Texte(form, new Dictionary<string, string>()));
			
			Klick("buttonEnglish");
			Einlesen("wic_ds.ini");
			Assert.AreEqual("wic_ds.ini read successfully.", Status);
			// The mode read from the file keeps its German entry even while the window is in
			// English.
			Assert.AreEqual("Spieler vs Bots", Feld<ComboBox>("comboBoxBotMode").Text);
		}
	}
}
