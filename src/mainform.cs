/*
 * Keeps a World in Conflict dedicated-server manager window in German or English and holds the
 * line-based file helpers that its settings editing builds on. On load it opens the info tab,
 * applies German texts and fills allmaps with the names of the official maps. TextAufDeutsch and
 * TextAufEnglisch each overwrite the same fourteen status messages and the same set of control
 * captions, so whichever ran last decides the language. ReadFile turns a file into an ArrayList of
 * lines, WriteFile writes such a list back line by line, and both report success or failure
 * through integer codes rather than exceptions. GetLine looks up a bracketed section header in
 * inicontent, so it only finds anything once that list has been filled, for example by ReadFile
 * with inicontent as the target.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace WICDS_Manager {
	/// <summary>
	/// Hauptfenster des WICDS-Servermanager
	/// </summary>
	public partial class mainform : System.Windows.Forms.Form {
		private string dateiPfad;
		private int errorcode;
		private int selIndex;
		/// <summary>
		/// Status texts for the status bar and messages; all fourteen of these fields are assigned
		/// by both TextAufDeutsch and TextAufEnglisch, so a language switch replaces every one of
		/// them, and they stay null until one of those methods has run.
		/// </summary>
		private string meldungEingelesen;
		private string meldungMapCycleNichtEingelesen;
		private string meldungNichtEingelesen;
		private string meldungFalscheDatei;
		private string meldungGespeichert;
		private string meldungIniNichtGespeichert;
		private string meldungMapCycleNichtGespeichert;
		private string meldungFehlerBeimSpeichern;
		private string meldungZurueckgesetzt;
		private string meldungUngueltigerWert;
		/// <summary>
		/// Holds the same wording as meldungFehlerBeimSpeichern in both languages, so it can be
		/// reworded separately for saving before a server start without touching the general save
		/// error.
		/// </summary>
		private string meldungFehlerBeimSpeichernVorStart;
		private string meldungServerGestartet;
		private string meldungServerNichtGestartet;
		private string meldungServerGestoppt;

		/// <summary>
		/// Window controls; in the code here they are only given captions by the two language
		/// methods, and tabControl1 is switched to tabInfo on load.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabServeroptionen;
		private System.Windows.Forms.TabPage tabMaps;
		private System.Windows.Forms.TabPage tabVerbindungsoptionen;
		private System.Windows.Forms.TabPage tabBots;
		private System.Windows.Forms.Button buttonEinlesen;
		private System.Windows.Forms.Button buttonSpeichern;

		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.TextBox textBoxGameName;
		private System.Windows.Forms.Label labelGameName;
		private System.Windows.Forms.RadioButton radioButtonInternet;
		private System.Windows.Forms.Button buttonStart;
		private System.Windows.Forms.Button buttonStop;

		private System.Windows.Forms.RadioButton radioButtonLan;
		private System.Windows.Forms.ListBox listBoxAlleMaps;
		private System.Windows.Forms.Button buttonNachLinks;
		private System.Windows.Forms.Button buttonNachRechts;
		private System.Windows.Forms.ListBox listBoxMapPool;
		private System.Windows.Forms.Label labelMapPool;
		private System.Windows.Forms.Label labelAlleMaps;

		private System.Windows.Forms.Button buttonEinsRunter;
		private System.Windows.Forms.Button buttonEinsHoch;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.PictureBox pictureBoxLogo;

		private System.Windows.Forms.TextBox textBoxPortRange;
		private System.Windows.Forms.TextBox textBoxQueryport;
		private System.Windows.Forms.Label labelPrivateIP;
		private System.Windows.Forms.Label labelPortRange;
		private System.Windows.Forms.Label labelQueryPort;
		private System.Windows.Forms.TextBox textBoxPrivateIP;

		private System.Windows.Forms.CheckBox checkBoxUseFireWallSettingsFlag;
		private System.Windows.Forms.TextBox textBoxMapCycleDatei;
		private System.Windows.Forms.CheckBox checkBoxRandomMapCycle;
		private System.Windows.Forms.TextBox textBoxRestartInterval;
		private System.Windows.Forms.Label labelRestartInterval;
		private System.Windows.Forms.Label labelMatchMode;
		private System.Windows.Forms.ComboBox comboBoxModus;
		private System.Windows.Forms.Label labelReportToMassgate;
		private System.Windows.Forms.TabPage tabErweitert;
		private System.Windows.Forms.TabPage tabInfo;
		private System.Windows.Forms.Label labelWillkommen;
		private System.Windows.Forms.TextBox textBoxModName;
		private System.Windows.Forms.Label labelModName;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label labelMaxPlayers;
		private System.Windows.Forms.Label labelMinPlayers;
		private System.Windows.Forms.TrackBar trackBarMaxPlayers;
		private System.Windows.Forms.TrackBar trackBarMinPlayers;
		private System.Windows.Forms.Label labelMaxPlayers2;
		private System.Windows.Forms.Label labelMinPlayers2;
		private System.Windows.Forms.TextBox textBoxAutoBalanceStartDelay;
		private System.Windows.Forms.Label labelAutoBalanceStartDelay;
		private System.Windows.Forms.CheckBox checkBoxAutoBalanceTeams;
		private System.Windows.Forms.CheckBox checkBoxStayOnTeam;
		private System.Windows.Forms.Label labelMaxTeamImbalanceCount;
		private System.Windows.Forms.TextBox textBoxMaxTeamImbalanceCount;
		private System.Windows.Forms.TextBox textBoxMaxNumAllowedTeamChanges;
		private System.Windows.Forms.Label labelMaxNumAllowedTeamChanges;
		private System.Windows.Forms.CheckBox checkBoxAllowSpectatorVoting;
		private System.Windows.Forms.CheckBox checkBoxAllowFreeSpectating;
		private System.Windows.Forms.CheckBox checkBoxAllowSpectating;
		private System.Windows.Forms.RichTextBox richTextBoxWillkommen;
		private System.Windows.Forms.GroupBox groupBoxServer;
		private System.Windows.Forms.GroupBox groupBoxTeams;
		private System.Windows.Forms.GroupBox groupBoxZuschauer;
		private System.Windows.Forms.Label labelZuschauer;
		private System.Windows.Forms.GroupBox groupBoxPlayervsBots;
		private System.Windows.Forms.GroupBox groupBoxAutoTeams;
		private System.Windows.Forms.Label labelBotMode;
		private System.Windows.Forms.ComboBox comboBoxBotMode;
		private System.Windows.Forms.GroupBox groupBoxAdvanced;
		private System.Windows.Forms.TrackBar trackBarBotMode_AutoEven_NumPlayersPerTeam;
		private System.Windows.Forms.Label labelBotMode_AutoEven_BotDifficulty;
		private System.Windows.Forms.Label labelBotMode_AutoEven_NumPlayersPerTeam;
		private System.Windows.Forms.ComboBox comboBoxBotMode_AutoEven_BotDifficulty;
		private System.Windows.Forms.Label labelBotMode_AutoEven_NumPlayersPerTeam2;
		private System.Windows.Forms.ComboBox comboBoxBotMode_PvsB_BotTeam;
		private System.Windows.Forms.Label labelBotMode_PvsB_BotTeam;
		private System.Windows.Forms.Label labelBotMode_PvsB_NumBots2;
		private System.Windows.Forms.Label labelBotMode_PvsB_NumBots;
		private System.Windows.Forms.ComboBox comboBoxBotMode_PvsB_BotDifficulty;
		private System.Windows.Forms.Label labelBotMode_PvsB_BotDifficulty;
		private System.Windows.Forms.TrackBar trackBarBotMode_PvsB_NumBots;
		private System.Windows.Forms.TextBox textBoxActive1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxAIDefinition1;
		private System.Windows.Forms.TextBox textBoxRoleId1;
		private System.Windows.Forms.TextBox textBoxDifficulty1;
		private System.Windows.Forms.TextBox textBoxAIDefinition2_8;
		private System.Windows.Forms.TextBox textBoxRoleId2_8;
		private System.Windows.Forms.TextBox textBoxDifficulty2_8;
		private System.Windows.Forms.TextBox textBoxActive2_8;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox textBoxAIDefinition8;
		private System.Windows.Forms.TextBox textBoxRoleId8;
		private System.Windows.Forms.TextBox textBoxDifficulty8;
		private System.Windows.Forms.TextBox textBoxActive8;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox textBoxAIDefinition2_7;
		private System.Windows.Forms.TextBox textBoxRoleId2_7;
		private System.Windows.Forms.TextBox textBoxDifficulty2_7;
		private System.Windows.Forms.TextBox textBoxActive2_7;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBoxAIDefinition7;
		private System.Windows.Forms.TextBox textBoxRoleId7;
		private System.Windows.Forms.TextBox textBoxDifficulty7;
		private System.Windows.Forms.TextBox textBoxActive7;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox textBoxAIDefinition2_6;
		private System.Windows.Forms.TextBox textBoxRoleId2_6;
		private System.Windows.Forms.TextBox textBoxDifficulty2_6;
		private System.Windows.Forms.TextBox textBoxActive2_6;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBoxAIDefinition6;
		private System.Windows.Forms.TextBox textBoxRoleId6;
		private System.Windows.Forms.TextBox textBoxDifficulty6;
		private System.Windows.Forms.TextBox textBoxActive6;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBoxAIDefinition2_5;
		private System.Windows.Forms.TextBox textBoxRoleId2_5;
		private System.Windows.Forms.TextBox textBoxDifficulty2_5;
		private System.Windows.Forms.TextBox textBoxActive2_5;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBoxAIDefinition5;
		private System.Windows.Forms.TextBox textBoxRoleId5;
		private System.Windows.Forms.TextBox textBoxDifficulty5;
		private System.Windows.Forms.TextBox textBoxActive5;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBoxAIDefinition2_4;
		private System.Windows.Forms.TextBox textBoxRoleId2_4;
		private System.Windows.Forms.TextBox textBoxDifficulty2_4;
		private System.Windows.Forms.TextBox textBoxActive2_4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBoxAIDefinition4;
		private System.Windows.Forms.TextBox textBoxRoleId4;
		private System.Windows.Forms.TextBox textBoxDifficulty4;
		private System.Windows.Forms.TextBox textBoxActive4;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBoxAIDefinition2_3;
		private System.Windows.Forms.TextBox textBoxRoleId2_3;
		private System.Windows.Forms.TextBox textBoxDifficulty2_3;
		private System.Windows.Forms.TextBox textBoxActive2_3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxAIDefinition3;
		private System.Windows.Forms.TextBox textBoxRoleId3;
		private System.Windows.Forms.TextBox textBoxDifficulty3;
		private System.Windows.Forms.TextBox textBoxActive3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBoxAIDefinition2_2;
		private System.Windows.Forms.TextBox textBoxRoleId2_2;
		private System.Windows.Forms.TextBox textBoxDifficulty2_2;
		private System.Windows.Forms.TextBox textBoxActive2_2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxAIDefinition2;
		private System.Windows.Forms.TextBox textBoxRoleId2;
		private System.Windows.Forms.TextBox textBoxDifficulty2;
		private System.Windows.Forms.TextBox textBoxActive2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxAIDefinition2_1;
		private System.Windows.Forms.TextBox textBoxRoleId2_1;
		private System.Windows.Forms.TextBox textBoxDifficulty2_1;
		private System.Windows.Forms.TextBox textBoxActive2_1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox textBoxMaxAllowedIdleTime;
		private System.Windows.Forms.Label labelMaxAllowedIdleTime;
		private System.Windows.Forms.TextBox textBoxTimeLimitMultiplier;
		private System.Windows.Forms.Label labelTimeLimitMultiplier;
		private System.Windows.Forms.TextBox textBoxRequestTimeSpan;
		private System.Windows.Forms.Label labelRequestTimeSpan;
		private System.Windows.Forms.TextBox textBoxChatSpamMuteTime;
		private System.Windows.Forms.Label labelChatSpamMuteTime;
		private System.Windows.Forms.TextBox textBoxMaxChatMessages;
		private System.Windows.Forms.Label labelMaxChatMessages;
		private System.Windows.Forms.TextBox textBoxChatTimeSpan;
		private System.Windows.Forms.Label labelChatTimeSpan;
		private System.Windows.Forms.CheckBox checkBoxTournamentFlag;
		private System.Windows.Forms.CheckBox checkBoxRankedFlag;
		private System.Windows.Forms.CheckBox checkBoxUseCDKey;
		private System.Windows.Forms.CheckBox checkBoxNonLinearDominationDisabled;
		private System.Windows.Forms.CheckBox checkBoxFPMMode;
		private System.Windows.Forms.TextBox textBoxFriendlyFireLimit;
		private System.Windows.Forms.Label labelFriendlyFireLimit;
		private System.Windows.Forms.TextBox textBoxRequestSpamMuteTime;
		private System.Windows.Forms.Label labelRequestSpamMuteTime;
		private System.Windows.Forms.TextBox textBoxMaxRequests;
		private System.Windows.Forms.Label labelMaxRequests;
		private System.Windows.Forms.Button buttonZurueck;
		private System.Windows.Forms.CheckBox checkBoxShowAdminTag;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Label labelAdminPassword;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textBoxAdminPassword;
		private System.Windows.Forms.TextBox textBoxBanFileName;
		private System.Windows.Forms.Label labelBanFileName;

		private System.Windows.Forms.Button buttonGerman;
		private System.Windows.Forms.Button buttonEnglish;
		private System.Windows.Forms.TextBox textBoxAdminPort;
		private System.Windows.Forms.Label labelAdminPort;
		private System.Windows.Forms.TextBox textBoxBannerUrl;
		private System.Windows.Forms.Label labelBannerUrl;
		private System.Windows.Forms.TextBox textBoxMessageOfTheDayFile;
		private System.Windows.Forms.Label labelMessageOfTheDayFile;

		private System.Windows.Forms.TextBox textBoxBanTime;
		private System.Windows.Forms.Label labelBanTime;
		private System.Windows.Forms.TextBox textBoxEigeneMaps;
		private System.Windows.Forms.Label labelEigeneMaps;
		private System.Windows.Forms.Button buttonNachRechts2;

		/// <summary>
		/// Lines of the loaded ini, one string per entry in file order, as filled by ReadFile;
		/// GetLine returns positions into this list, so those indices are only valid until the list
		/// is changed again.
		/// </summary>
		private ArrayList inicontent = new ArrayList();
		private ArrayList mappool = new ArrayList();
		/// <summary>
		/// Names of the official maps, appended by mainform_Load; all 22 entries use the map names
		/// exactly as written there, prefixes included.
		/// </summary>
		private ArrayList allmaps = new ArrayList();
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Konstruktor des Hauptfensters.
		/// </summary>
		public mainform() {
			InitializeComponent();
		}

		/// <summary>
		/// Runs the start-up steps in a fixed order: first the info tab is shown, then all captions
		/// and messages are set to German, then the map list is filled. Because the messages are
		/// only assigned here, any status text read before this method runs is null.
		/// </summary>
		private void mainform_Load(object sender, System.EventArgs e) {
			tabControl1.SelectTab(tabInfo);
			TextAufDeutsch();
			
			// The list is not cleared first, so these 22 names are appended to whatever allmaps
			// already holds; the order of the calls is the order of the entries.
			allmaps.Add("do_Hometown");
			allmaps.Add("do_Xmas");
			allmaps.Add("do_Seaside");
			allmaps.Add("do_SpaceNeedle");
			allmaps.Add("as_Dome");
			allmaps.Add("as_Bridge");
			allmaps.Add("do_Island");
			allmaps.Add("do_Liberty");
			allmaps.Add("do_Farmland");
			allmaps.Add("tw_Wasteland");
			allmaps.Add("do_Riverbed");
			allmaps.Add("tw_Highway");
			allmaps.Add("do_Silo");
			allmaps.Add("as_AirBase");
			allmaps.Add("do_Ruins");
			allmaps.Add("as_Hillside");
			allmaps.Add("do_Riviera");
			allmaps.Add("tw_Radar");
			allmaps.Add("do_Plant");
			allmaps.Add("do_Quarry");
			allmaps.Add("as_Typhoon");
			allmaps.Add("do_Vineyard");
		}
		
		/// <summary>
		/// Setzt die Texte des Fensters und die Statusmeldungen auf Deutsch.
		/// </summary>
		private void TextAufDeutsch() {
			// Message texts first, then captions; every meldung field is set here, and
			// TextAufEnglisch assigns the same fields, so adding a message means adding it to both
			// methods.
			meldungEingelesen = "wic_ds.ini erfolgreich eingelesen.";
			meldungMapCycleNichtEingelesen = "Die Map-Cycle-Datei konnte nicht eingelesen werden!";
			meldungNichtEingelesen = "Die Datei konnte nicht eingelesen werden!";
			meldungFalscheDatei = "Bitte eine wic_ds.ini oder server.ini auswählen!";
			meldungGespeichert = "Einstellungen gespeichert.";
			meldungIniNichtGespeichert = "Die ini konnte nicht gespeichert werden!";
			meldungMapCycleNichtGespeichert = "Die Map-Cycle-Datei konnte nicht gespeichert werden!";
			meldungFehlerBeimSpeichern = "Fehler beim Speichern!";
			meldungZurueckgesetzt = "Ungespeicherte Änderungen zurückgesetzt.";
			meldungUngueltigerWert = "Ungültiger Wert in der Datei!";
			meldungFehlerBeimSpeichernVorStart = "Fehler beim Speichern!";
			meldungServerGestartet = "Server gestartet.";
			meldungServerNichtGestartet = "wic_ds.exe konnte nicht gestartet werden!";
			meldungServerGestoppt = "Server gestoppt.";
			
			// Only the tabs, labels, check boxes, group boxes and buttons listed here are renamed;
			// tabMaps, tabBots and tabInfo are not touched by either language method and keep
			// their current text.
			tabServeroptionen.Text = "Serveroptionen";
			tabErweitert.Text = "Erweiterte Optionen";
			tabVerbindungsoptionen.Text = "Verbindungsoptionen";
			labelGameName.Text = "Servername:";
			labelMatchMode.Text = "Spielmodus:";
			labelPassword.Text = "Passwort:";
			labelAdminPassword.Text = "Admin-Passwort:";
			checkBoxShowAdminTag.Text = "Admin-Tag anzeigen";
			labelMinPlayers.Text = "Min Spieler:";
			labelMaxPlayers.Text = "Max Spieler:";
			labelReportToMassgate.Text = "Anzeigen im:";
			checkBoxStayOnTeam.Text = "Gleiche Teams bei Mapwechsel";
			labelMaxNumAllowedTeamChanges.Text = "Anzahl erlaubter Teamwechsel:";
			checkBoxAutoBalanceTeams.Text = "Teams automatisch ausgleichen";
			// The leading arrow marks this and the next setting as belonging to the automatic team
			// balancing above; the English version uses the same marker.
			labelMaxTeamImbalanceCount.Text = "-> Toleranz der Teamgröße:";
			labelAutoBalanceStartDelay.Text = "-> Sek bis zum Ausgleich:";
			groupBoxZuschauer.Text = "Zuschauer";
			checkBoxAllowSpectating.Text = "Zuschauer erlauben";
			checkBoxAllowFreeSpectating.Text = "Erlauben bei allen zu zuschauen";
			checkBoxAllowSpectatorVoting.Text = "Zuschaueroptionen änderbar";
			labelZuschauer.Text = "(per Spieler-Voting)";
			labelAlleMaps.Text = "Offizielle Maps:";
			labelEigeneMaps.Text = "Eigene Maps:";
			labelMapPool.Text = "Aktueller Map-Pool:";
			checkBoxRandomMapCycle.Text = "Zufällige Reihenfolge";
			labelBotMode.Text = "Bot-Modus:";
			groupBoxAutoTeams.Text = "Teamausgleich";
			labelBotMode_AutoEven_NumPlayersPerTeam.Text = "Anzahl:";
			labelBotMode_AutoEven_BotDifficulty.Text = "Schwierigkeit:";
			groupBoxPlayervsBots.Text = "Spieler vs Bots";
			labelBotMode_PvsB_NumBots.Text = "Anzahl:";
			labelBotMode_PvsB_BotDifficulty.Text = "Schwierigkeit:";
			labelBotMode_PvsB_BotTeam.Text = "Bot-Team:";
			groupBoxAdvanced.Text = "Erweitert";
			label20.Text = "Felder:";
			labelQueryPort.Text = "Abfrage Port:";
			labelPortRange.Text = "Portrange:";
			labelAdminPort.Text = "Admin-Port:";
			labelPrivateIP.Text = "Server-IP:";
			labelRestartInterval.Text = "Server beenden nach:";
			checkBoxUseFireWallSettingsFlag.Text = "Firewall-Modus benutzen";
			labelWillkommen.Text = "Willkommen beim DS-Manager für World in Conflict";
			buttonEinlesen.Text = "wic_ds.ini einlesen";
			buttonSpeichern.Text = "Speichern";
			buttonZurueck.Text = "Zurücksetzen";
			buttonStart.Text = "Server starten";
			buttonStop.Text = "Server stoppen";
			// Reads the German welcome text from the string resource named
			// "richTextBoxWillkommen.Text" bound to the mainform type. Loading it again here,
			// instead of relying on the text set once at start, restores the German help after
			// TextAufEnglisch has replaced it with its literal text.
			richTextBoxWillkommen.Text = new ComponentResourceManager(typeof(mainform)).GetString("richTextBoxWillkommen.Text");
		}
		
		/// <summary>
		/// Setzt die Texte des Fensters und die Statusmeldungen auf Englisch.
		/// </summary>
		private void TextAufEnglisch() {
			// Mirrors TextAufDeutsch field for field, so after a switch from German no message
			// keeps its German wording.
			meldungEingelesen = "wic_ds.ini read successfully.";
			meldungMapCycleNichtEingelesen = "The map cycle file could not be read!";
			meldungNichtEingelesen = "The file could not be read!";
			meldungFalscheDatei = "Please choose a wic_ds.ini or server.ini!";
			meldungGespeichert = "Settings saved.";
			meldungIniNichtGespeichert = "The ini could not be saved!";
			meldungMapCycleNichtGespeichert = "The map cycle file could not be saved!";
			meldungFehlerBeimSpeichern = "Error while saving!";
			meldungZurueckgesetzt = "Unsaved changes reset.";
			meldungUngueltigerWert = "Invalid value in the file!";
			meldungFehlerBeimSpeichernVorStart = "Error while saving!";
			meldungServerGestartet = "Server started.";
			meldungServerNichtGestartet = "wic_ds.exe could not be started!";
			meldungServerGestoppt = "Server stopped.";
			
			tabServeroptionen.Text = "Server options";
			tabErweitert.Text = "Advanced options";
			tabVerbindungsoptionen.Text = "Connection options";
			labelGameName.Text = "Server name:";
			labelMatchMode.Text = "Game mode:";
			labelPassword.Text = "Password:";
			labelAdminPassword.Text = "Admin password:";
			checkBoxShowAdminTag.Text = "Show admin tag";
			labelMinPlayers.Text = "Min players:";
			labelMaxPlayers.Text = "Max players:";
			labelReportToMassgate.Text = "Show in:";
			checkBoxStayOnTeam.Text = "Same teams on map change";
			labelMaxNumAllowedTeamChanges.Text = "Allowed team changes:";
			checkBoxAutoBalanceTeams.Text = "Balance teams automatically";
			labelMaxTeamImbalanceCount.Text = "-> Team size tolerance:";
			labelAutoBalanceStartDelay.Text = "-> Sec until balancing:";
			groupBoxZuschauer.Text = "Spectators";
			checkBoxAllowSpectating.Text = "Allow spectators";
			checkBoxAllowFreeSpectating.Text = "Allow spectating everyone";
			checkBoxAllowSpectatorVoting.Text = "Spectator options changeable";
			labelZuschauer.Text = "(by player vote)";
			labelAlleMaps.Text = "Official maps:";
			labelEigeneMaps.Text = "Custom maps:";
			labelMapPool.Text = "Current map pool:";
			checkBoxRandomMapCycle.Text = "Random order";
			labelBotMode.Text = "Bot mode:";
			groupBoxAutoTeams.Text = "Team balance";
			labelBotMode_AutoEven_NumPlayersPerTeam.Text = "Number:";
			labelBotMode_AutoEven_BotDifficulty.Text = "Difficulty:";
			groupBoxPlayervsBots.Text = "Players vs bots";
			labelBotMode_PvsB_NumBots.Text = "Number:";
			labelBotMode_PvsB_BotDifficulty.Text = "Difficulty:";
			labelBotMode_PvsB_BotTeam.Text = "Bot team:";
			groupBoxAdvanced.Text = "Advanced";
			label20.Text = "Fields:";
			labelQueryPort.Text = "Query port:";
			labelPortRange.Text = "Port range:";
			labelAdminPort.Text = "Admin port:";
			labelPrivateIP.Text = "Server IP:";
			labelRestartInterval.Text = "Stop server after:";
			checkBoxUseFireWallSettingsFlag.Text = "Use firewall mode";
			labelWillkommen.Text = "Welcome to the DS-Manager for World in Conflict";
			buttonEinlesen.Text = "Read wic_ds.ini";
			buttonSpeichern.Text = "Save";
			buttonZurueck.Text = "Reset";
			buttonStart.Text = "Start server";
			buttonStop.Text = "Stop server";
			// Unlike the German version, the English help text is a literal kept in the code; "\n"
			// breaks the lines in the rich text box, and "\n\n" leaves an empty line between
			// paragraphs. Changes to the help must be made here and in the resource separately.
			richTextBoxWillkommen.Text = "The DS-Manager edits the settings of a World in Conflict dedicated server, so that the wic_ds.ini need not be changed by hand.\n\nHow to use it:\n1. \"Read wic_ds.ini\": choose the server's wic_ds.ini (or server.ini). The map cycle file it names is read as well.\n2. Edit the settings on the tabs. The map pool is put together on the \"Maps\" tab.\n3. \"Save\": writes the changes into the wic_ds.ini and the map cycle file. \"Reset\" discards all unsaved changes.\n4. \"Start server\": saves and starts the wic_ds.exe from the ini's folder. \"Stop server\" ends the server.\n\nThe tooltips name each field's key in the ini.";
		}
		
		// Hilfsmethoden
		
		/// <summary>
		/// Einlesen einer beliebigen Datei in eine ArrayList.
		/// </summary>
		/// <param name="file">Die Datei, die eingelesen werden soll.</param>
		/// <param name="list">Die ArrayList, die die einzelnen Zeile der Datei enthalten soll.</param>
		/// <returns>Errorcode, der anzeigt ob ein fehler beim einlesen auftrat (0 = Alles OK).</returns>
		public int ReadFile(string file, ArrayList list) {
			// A missing file returns 2 before anything else happens, so the target list keeps its
			// old content; File.Exists also returns false for a null or empty path, which
			// therefore gives 2 as well.
			if (File.Exists(file)) {
				try {
					// The list is emptied before reading starts, so if reading fails partway the
					// list holds only the lines read so far while the result is 1.
					list.Clear();
					// StreamReader with only a path detects a byte order mark and otherwise reads
					// the file as UTF-8.
					StreamReader input = new StreamReader(file);
					// Peek returns -1 only at the end of the stream, and ReadLine strips the line
					// break, so "a\nb\n" gives the two entries "a" and "b" with no empty entry for
					// the final break, while "a\n\nb" gives "a", "" and "b".
					while (input.Peek() != -1) {
						list.Add(input.ReadLine()); 
					}
					input.Close();
					// 0 means the whole file was read and the reader closed; callers compare
					// against 0, 1 and 2 to choose their message.
					return 0;
				}
				catch {
					return 1;
				}
			}
			else {
				return 2;
			}
		}
		
		/// <summary>
		/// Schreibt eine ArrayList in eine Datei.
		/// </summary>
		/// <param name="file">Die Datei, in die hineingeschieben werden soll.</param>
		/// <param name="list">Die ArrayList die geschrieben werden soll.</param>
		/// <returns>Errorcode, der anzeigt ob ein fehler beim schreiben auftrat (0 = Alles OK).</returns>
		public int WriteFile(string file, ArrayList list) {
			try {
				// File.CreateText creates the file or truncates an existing one and writes UTF-8
				// without a byte order mark; the old content is gone as soon as this line
				// succeeds, before any line is written.
				StreamWriter output = File.CreateText(file);
				// Each entry must be a string, because foreach casts every element; any other type
				// throws InvalidCastException, which the catch turns into 1 with the lines before
				// it already written.
				foreach (string str in list) {
					// WriteLine appends a line break after every entry, including the last, so a
					// list read by ReadFile and written back here gives the same list when read
					// again; a null entry becomes an empty line.
					output.WriteLine(str);
				} 
				output.Close();
				return 0;
			}
			catch {
				// Any failure, from a bad path or missing rights to a write error, returns 1;
				// unlike ReadFile there is no separate code for a missing file, because a missing
				// file is simply created.
				return 1;
			}
		}
		
		/// <summary>
		/// Findet die Zeile in der gesuchten ArrayList, auf der sich ein übergebener Parameter befindet.
		/// </summary>
		/// <param name="parameter">Der übergebene Parameter</param>
		/// <returns>Zeile in der sich der Parameter befindet, bzw. -1 falls nicht gefunden</returns>
		public int GetLine(string parameter) {
			// nr counts every line of inicontent, empty ones included, so the returned number is
			// the entry's index in the list, which matches its line position in the file ReadFile
			// read.
			int nr = 0;
			foreach(string line in inicontent) {
				// Empty lines are skipped without comparing, but the counter below still moves on
				// for them.
				if (line.Length != 0)
					if (line == "[" + parameter + "]")
						return nr;
				nr++;
			}
			// -1 is also the result while inicontent is still empty, so callers must check for it
			// before using the value as an index.
			return -1;
		}
	}
}
