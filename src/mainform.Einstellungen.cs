/*
 * Moves dedicated-server settings between a loaded INI text and the form's controls, in both
 * directions. Einlesen reads the INI at dateiPfad into inicontent and the map-cycle file beside it
 * into mappool, then copies each value into its control. Speichern copies the controls back into
 * those same two lists and writes both files. Each setting is found by locating its key with
 * GetLine and taking the next entry of inicontent as its value, so a key and its value sit on
 * consecutive entries. Speichern overwrites entries in place, so it needs inicontent from an
 * earlier successful Einlesen; both methods report through toolStripStatusLabel1.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace WICDS_Manager
{
	/// <summary>
	/// Beschreibung für Mainform.
	/// </summary>
	public partial class mainform : System.Windows.Forms.Form
	{
		//Einlesen der wic_ds.ini
		public void Einlesen(){
		
			// Both accepted file names are exactly 10 characters long, so comparing the last 10
			// characters of the path checks the file name. dateiPfad must be at least 10
			// characters long, because Substring throws on a shorter string. Any other name only
			// sets meldungFalscheDatei and changes nothing else.
			if (dateiPfad.Substring(dateiPfad.Length-10, 10) == "wic_ds.ini" || dateiPfad.Substring(dateiPfad.Length-10, 10) == "server.ini"){
				// A return of 0 counts as success. Any other code skips every control update and
				// shows meldungNichtEingelesen.
				errorcode = ReadFile(dateiPfad, inicontent);
				
				if (errorcode == 0){
					// The map-cycle path is the INI's folder plus the MapCycleFile value. Cutting
					// the 10-character name from C:\wic\wic_ds.ini leaves C:\wic\, and a value of
					// mapcycle.txt gives C:\wic\mapcycle.txt. The controls are filled only when
					// this second read also returns 0.
					errorcode = ReadFile(dateiPfad.Substring(0, dateiPfad.Length-10)+inicontent[GetLine("MapCycleFile")+1], mappool);
					
					if (errorcode == 0){
						// The status is set before any control is filled, so it already reads as
						// loaded if a later conversion throws partway through.
						toolStripStatusLabel1.Text = meldungEingelesen;
						
						// Allgemein
						textBoxGameName.Text = inicontent[GetLine("GameName")+1].ToString();
						textBoxModName.Text = inicontent[GetLine("ModName")+1].ToString();
						textBoxPassword.Text = inicontent[GetLine("Password")+1].ToString();
						textBoxAdminPassword.Text = inicontent[GetLine("AdminPassword")+1].ToString();
						// Flags use "1" for on. Any other text, including an empty value, clears
						// the checkbox. The other checkboxes below follow the same pattern, except
						// UseCDKey.
						if (inicontent[GetLine("ShowAdminTag")+1].ToString() == "1")
							checkBoxShowAdminTag.Checked = true;
						else
							checkBoxShowAdminTag.Checked = false;
						// Only "1" and "0" select a radio button. Any other value leaves both
						// radio buttons as they were before the load.
						if (inicontent[GetLine("ReportToMassgate")+1].ToString() == "1")
							radioButtonInternet.Checked = true;
						if (inicontent[GetLine("ReportToMassgate")+1].ToString() == "0")
							radioButtonLan.Checked = true;
						
						// MatchMode and ClanMatchFlag together pick one of three texts: 0 gives
						// Normal, 1 with ClanMatchFlag "1" gives Clan-Match, and 1 with any other
						// flag gives Match. Any other MatchMode value leaves comboBoxModus
						// unchanged.
						if (inicontent[GetLine("MatchMode")+1].ToString() == "0")
							comboBoxModus.Text = "Normal";
						else
							if (inicontent[GetLine("MatchMode")+1].ToString() == "1")
						{
							if (inicontent[GetLine("ClanMatchFlag")+1].ToString() == "1")
								comboBoxModus.Text = "Clan-Match";
							else
								comboBoxModus.Text = "Match";
						}
						
						// Spieler
						labelMinPlayers2.Text = inicontent[GetLine("MinPlayers")+1].ToString();
						// The label takes the raw text first. Convert.ToInt32 throws on
						// non-numeric text, and TrackBar.Value throws ArgumentOutOfRangeException
						// for a number outside the bar's Minimum..Maximum. Either way the load
						// stops with the label already changed.
						trackBarMinPlayers.Value = Convert.ToInt32(inicontent[GetLine("MinPlayers")+1]);
						labelMaxPlayers2.Text = inicontent[GetLine("MaxPlayers")+1].ToString();
						trackBarMaxPlayers.Value = Convert.ToInt32(inicontent[GetLine("MaxPlayers")+1]);
						if (inicontent[GetLine("StayOnTeam")+1].ToString() == "1")
							checkBoxStayOnTeam.Checked = true;
						else
							checkBoxStayOnTeam.Checked = false;
						if (inicontent[GetLine("AutoBalanceTeams")+1].ToString() == "1")
							checkBoxAutoBalanceTeams.Checked = true;
						else
							checkBoxAutoBalanceTeams.Checked = false;
						// The balancing detail controls follow the checkbox just set, so they are
						// enabled exactly when AutoBalanceTeams was "1".
						if (checkBoxAutoBalanceTeams.Checked == true)
						{
							labelMaxTeamImbalanceCount.Enabled = true;
							labelAutoBalanceStartDelay.Enabled = true;
							textBoxAutoBalanceStartDelay.Enabled = true;
							textBoxMaxTeamImbalanceCount.Enabled = true;
						}
						else
						{
							labelMaxTeamImbalanceCount.Enabled = false;
							labelAutoBalanceStartDelay.Enabled = false;
							textBoxAutoBalanceStartDelay.Enabled = false;
							textBoxMaxTeamImbalanceCount.Enabled = false;
						}
						// These text boxes are filled whether or not they are enabled, so their
						// values stay in place while disabled and Speichern still writes them
						// back.
						textBoxMaxNumAllowedTeamChanges.Text = inicontent[GetLine("MaxNumAllowedTeamChanges")+1].ToString();
						textBoxAutoBalanceStartDelay.Text = inicontent[GetLine("AutoBalanceStartDelay")+1].ToString();
						textBoxMaxTeamImbalanceCount.Text = inicontent[GetLine("MaxTeamImbalanceCount")+1].ToString();
						if (inicontent[GetLine("AllowSpectating")+1].ToString() == "1")
							checkBoxAllowSpectating.Checked = true;
						else
							checkBoxAllowSpectating.Checked = false;
						if (inicontent[GetLine("AllowFreeSpectating")+1].ToString() == "1")
							checkBoxAllowFreeSpectating.Checked = true;
						else
							checkBoxAllowFreeSpectating.Checked = false;
						if (inicontent[GetLine("AllowSpectatorVoting")+1].ToString() == "1")
							checkBoxAllowSpectatorVoting.Checked = true;
						else
							checkBoxAllowSpectatorVoting.Checked = false;
						
						// MapPool
						textBoxMapCycleDatei.Text = inicontent[GetLine("MapCycleFile")+1].ToString();
						if (inicontent[GetLine("RandomMapCycle")+1].ToString() == "1")
							checkBoxRandomMapCycle.Checked = true;
						else
							checkBoxRandomMapCycle.Checked = false;
						
						// Both lists are cleared first, so a repeated load replaces their entries
						// instead of appending. listBoxAlleMaps is filled from allmaps, which this
						// method does not read; listBoxMapPool shows the entries just read from
						// the map-cycle file.
						listBoxAlleMaps.Items.Clear();
						listBoxMapPool.Items.Clear();
						foreach (string zeile in allmaps)
						{
							listBoxAlleMaps.Items.Add(zeile);
						}
						
						foreach (string zeile in mappool)
						{
							listBoxMapPool.Items.Add(zeile);
						}
						
						// Bot-Modus
						if (inicontent[GetLine("BotMode")+1].ToString() == "1")
						{
							// BotMode values 1, 2 and 3 map to the three named modes, and each
							// enables its own group box; any other value shows Keine Bots. No
							// group box is disabled here, so one enabled by an earlier load stays
							// enabled.
							comboBoxBotMode.Text = "Teamausgleich";
							groupBoxAutoTeams.Enabled = true;
						}
						else
							if (inicontent[GetLine("BotMode")+1].ToString() == "2")
						{
							comboBoxBotMode.Text = "Spieler vs Bots";
							groupBoxPlayervsBots.Enabled = true;
						}
						else
							if (inicontent[GetLine("BotMode")+1].ToString() == "3")
						{
							comboBoxBotMode.Text = "Erweitert";
							groupBoxAdvanced.Enabled = true;
						}
						else
						{
							comboBoxBotMode.Text = "Keine Bots";
						}
						
						labelBotMode_AutoEven_NumPlayersPerTeam2.Text = inicontent[GetLine("BotMode_AutoEven_NumPlayersPerTeam")+1].ToString();
						trackBarBotMode_AutoEven_NumPlayersPerTeam.Value = Convert.ToInt32(inicontent[GetLine("BotMode_AutoEven_NumPlayersPerTeam")+1]);
						
						// "0" shows Leicht, "1" shows Mittel, and any other text, not only "2",
						// shows Schwer. Speichern writes Schwer back as "2".
						if (inicontent[GetLine("BotMode_AutoEven_BotDifficulty")+1].ToString() == "0")
							comboBoxBotMode_AutoEven_BotDifficulty.Text = "Leicht";
						else
							if (inicontent[GetLine("BotMode_AutoEven_BotDifficulty")+1].ToString() == "1")
							comboBoxBotMode_AutoEven_BotDifficulty.Text = "Mittel";
						else
							comboBoxBotMode_AutoEven_BotDifficulty.Text = "Schwer";
						
						labelBotMode_PvsB_NumBots2.Text = inicontent[GetLine("BotMode_PvsB_NumBots")+1].ToString();
						trackBarBotMode_PvsB_NumBots.Value = Convert.ToInt32(inicontent[GetLine("BotMode_PvsB_NumBots")+1]);
						
						if (inicontent[GetLine("BotMode_PvsB_BotDifficulty")+1].ToString() == "0")
							comboBoxBotMode_PvsB_BotDifficulty.Text = "Leicht";
						else
							if (inicontent[GetLine("BotMode_PvsB_BotDifficulty")+1].ToString() == "1")
							comboBoxBotMode_PvsB_BotDifficulty.Text = "Mittel";
						else
							comboBoxBotMode_PvsB_BotDifficulty.Text = "Schwer";
						
						// "0" shows USA / Nato, and every other value shows Russland / China,
						// which Speichern saves as "1".
						if (inicontent[GetLine("BotMode_PvsB_BotTeam")+1].ToString() == "0")
							comboBoxBotMode_PvsB_BotTeam.Text = "USA / Nato";
						else
							comboBoxBotMode_PvsB_BotTeam.Text = "Russland / China";
						
						// The 64 advanced-bot values (2 teams × 8 bots × 4 fields) go into text
						// boxes named by field and number. Team 1 bot 3 uses textBoxActive3, while
						// team 2 bot 3 uses textBoxActive2_3. Speichern rebuilds these exact names
						// in a loop, so renaming any of these boxes makes saving fail.
						textBoxActive1.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot1_Active")+1].ToString();
						textBoxDifficulty1.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot1_Difficulty")+1].ToString();
						textBoxRoleId1.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot1_RoleId")+1].ToString();
						textBoxAIDefinition1.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot1_AIDefinition")+1].ToString();
						textBoxActive2.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot2_Active")+1].ToString();
						textBoxDifficulty2.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot2_Difficulty")+1].ToString();
						textBoxRoleId2.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot2_RoleId")+1].ToString();
						textBoxAIDefinition2.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot2_AIDefinition")+1].ToString();
						textBoxActive3.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot3_Active")+1].ToString();
						textBoxDifficulty3.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot3_Difficulty")+1].ToString();
						textBoxRoleId3.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot3_RoleId")+1].ToString();
						textBoxAIDefinition3.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot3_AIDefinition")+1].ToString();
						textBoxActive4.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot4_Active")+1].ToString();
						textBoxDifficulty4.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot4_Difficulty")+1].ToString();
						textBoxRoleId4.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot4_RoleId")+1].ToString();
						textBoxAIDefinition4.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot4_AIDefinition")+1].ToString();
						textBoxActive5.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot5_Active")+1].ToString();
						textBoxDifficulty5.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot5_Difficulty")+1].ToString();
						textBoxRoleId5.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot5_RoleId")+1].ToString();
						textBoxAIDefinition5.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot5_AIDefinition")+1].ToString();
						textBoxActive6.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot6_Active")+1].ToString();
						textBoxDifficulty6.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot6_Difficulty")+1].ToString();
						textBoxRoleId6.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot6_RoleId")+1].ToString();
						textBoxAIDefinition6.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot6_AIDefinition")+1].ToString();
						textBoxActive7.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot7_Active")+1].ToString();
						textBoxDifficulty7.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot7_Difficulty")+1].ToString();
						textBoxRoleId7.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot7_RoleId")+1].ToString();
						textBoxAIDefinition7.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot7_AIDefinition")+1].ToString();
						textBoxActive8.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot8_Active")+1].ToString();
						textBoxDifficulty8.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot8_Difficulty")+1].ToString();
						textBoxRoleId8.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot8_RoleId")+1].ToString();
						textBoxAIDefinition8.Text = inicontent[GetLine("BotMode_Advanced_Team1Bot8_AIDefinition")+1].ToString();
						textBoxActive2_1.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot1_Active")+1].ToString();
						textBoxDifficulty2_1.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot1_Difficulty")+1].ToString();
						textBoxRoleId2_1.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot1_RoleId")+1].ToString();
						textBoxAIDefinition2_1.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot1_AIDefinition")+1].ToString();
						textBoxActive2_2.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot2_Active")+1].ToString();
						textBoxDifficulty2_2.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot2_Difficulty")+1].ToString();
						textBoxRoleId2_2.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot2_RoleId")+1].ToString();
						textBoxAIDefinition2_2.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot2_AIDefinition")+1].ToString();
						textBoxActive2_3.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot3_Active")+1].ToString();
						textBoxDifficulty2_3.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot3_Difficulty")+1].ToString();
						textBoxRoleId2_3.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot3_RoleId")+1].ToString();
						textBoxAIDefinition2_3.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot3_AIDefinition")+1].ToString();
						textBoxActive2_4.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot4_Active")+1].ToString();
						textBoxDifficulty2_4.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot4_Difficulty")+1].ToString();
						textBoxRoleId2_4.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot4_RoleId")+1].ToString();
						textBoxAIDefinition2_4.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot4_AIDefinition")+1].ToString();
						textBoxActive2_5.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot5_Active")+1].ToString();
						textBoxDifficulty2_5.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot5_Difficulty")+1].ToString();
						textBoxRoleId2_5.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot5_RoleId")+1].ToString();
						textBoxAIDefinition2_5.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot5_AIDefinition")+1].ToString();
						textBoxActive2_6.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot6_Active")+1].ToString();
						textBoxDifficulty2_6.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot6_Difficulty")+1].ToString();
						textBoxRoleId2_6.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot6_RoleId")+1].ToString();
						textBoxAIDefinition2_6.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot6_AIDefinition")+1].ToString();
						textBoxActive2_7.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot7_Active")+1].ToString();
						textBoxDifficulty2_7.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot7_Difficulty")+1].ToString();
						textBoxRoleId2_7.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot7_RoleId")+1].ToString();
						textBoxAIDefinition2_7.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot7_AIDefinition")+1].ToString();
						textBoxActive2_8.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot8_Active")+1].ToString();
						textBoxDifficulty2_8.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot8_Difficulty")+1].ToString();
						textBoxRoleId2_8.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot8_RoleId")+1].ToString();
						textBoxAIDefinition2_8.Text = inicontent[GetLine("BotMode_Advanced_Team2Bot8_AIDefinition")+1].ToString();
						
						// Fortgeschritten
						textBoxTimeLimitMultiplier.Text = inicontent[GetLine("TimeLimitMultiplier")+1].ToString();
						textBoxMaxAllowedIdleTime.Text = inicontent[GetLine("MaxAllowedIdleTime")+1].ToString();
						textBoxChatTimeSpan.Text = inicontent[GetLine("ChatTimeSpan")+1].ToString();
						textBoxMaxChatMessages.Text = inicontent[GetLine("MaxChatMessages")+1].ToString();
						textBoxChatSpamMuteTime.Text = inicontent[GetLine("ChatSpamMuteTime")+1].ToString();
						textBoxRequestTimeSpan.Text = inicontent[GetLine("RequestTimeSpan")+1].ToString();
						textBoxMaxRequests.Text = inicontent[GetLine("MaxRequests")+1].ToString();
						textBoxRequestSpamMuteTime.Text = inicontent[GetLine("RequestSpamMuteTime")+1].ToString();
						textBoxFriendlyFireLimit.Text = inicontent[GetLine("FriendlyFireLimit")+1].ToString();
						textBoxBanFileName.Text = inicontent[GetLine("BanFileName")+1].ToString();
						textBoxBanTime.Text = inicontent[GetLine("BanTime")+1].ToString();
						textBoxMessageOfTheDayFile.Text = inicontent[GetLine("MessageOfTheDayFile")+1].ToString();
						textBoxBannerUrl.Text = inicontent[GetLine("BannerUrl")+1].ToString();
						if (inicontent[GetLine("FPMMode")+1].ToString() == "1")
							checkBoxFPMMode.Checked = true;
						else
							checkBoxFPMMode.Checked = false;
						if (inicontent[GetLine("NonLinearDominationDisabled")+1].ToString() == "1")
							checkBoxNonLinearDominationDisabled.Checked = true;
						else
							checkBoxNonLinearDominationDisabled.Checked = false;
						// UseCDKey is the one flag stored as "yes". A value of "1" or any other
						// text clears the checkbox, and Speichern writes "yes" or "no".
						if (inicontent[GetLine("UseCDKey")+1].ToString() == "yes")
							checkBoxUseCDKey.Checked = true;
						else
							checkBoxUseCDKey.Checked = false;
						if (inicontent[GetLine("RankedFlag")+1].ToString() == "1")
							checkBoxRankedFlag.Checked = true;
						else
							checkBoxRankedFlag.Checked = false;
						if (inicontent[GetLine("TournamentFlag")+1].ToString() == "1")
							checkBoxTournamentFlag.Checked = true;
						else
							checkBoxTournamentFlag.Checked = false;
						textBoxQueryport.Text = inicontent[GetLine("QueryPort")+1].ToString();
						// The port-range box shows only GamePortRangeStart, and Speichern writes
						// it back to that same single key.
						textBoxPortRange.Text = inicontent[GetLine("GamePortRangeStart")+1].ToString();
						textBoxAdminPort.Text = inicontent[GetLine("AdminPort")+1].ToString();
						textBoxPrivateIP.Text = inicontent[GetLine("PrivateIP")+1].ToString();
						textBoxRestartInterval.Text = inicontent[GetLine("RestartInterval")+1].ToString();
						if (inicontent[GetLine("UseFireWallSettingsFlag")+1].ToString() == "1")
							checkBoxUseFireWallSettingsFlag.Checked = true;
						else
							checkBoxUseFireWallSettingsFlag.Checked = false;
					}
					else{
						// Reached when the INI read succeeded but the map-cycle read did not.
						// inicontent is already filled, but no control has been changed.
						toolStripStatusLabel1.Text = meldungMapCycleNichtEingelesen;
					}
				}
				else{
					toolStripStatusLabel1.Text = meldungNichtEingelesen;
				}
			}
			else{
				toolStripStatusLabel1.Text = meldungFalscheDatei;
			}
		}
		
		//Speichern der wic_ds.ini und der MapCycle-Datei
		public void Speichern(){
			
			// Allgemein
			inicontent[GetLine("GameName")+1] = textBoxGameName.Text;
			inicontent[GetLine("ModName")+1] = textBoxModName.Text;
			inicontent[GetLine("Password")+1] = textBoxPassword.Text;
			inicontent[GetLine("AdminPassword")+1] = textBoxAdminPassword.Text;
			// Checkboxes are written as "1" or "0", the values Einlesen reads.
			inicontent[GetLine("ShowAdminTag")+1] = checkBoxShowAdminTag.Checked ? "1" : "0";
			// If neither radio button is checked, ReportToMassgate keeps the value it had when it
			// was read.
			if (radioButtonInternet.Checked == true)
				inicontent[GetLine("ReportToMassgate")+1] = "1";
			if (radioButtonLan.Checked == true)
				inicontent[GetLine("ReportToMassgate")+1] = "0";
			
			// Normal sets MatchMode to 0 and leaves ClanMatchFlag untouched. Match and Clan-Match
			// both set MatchMode to 1 and differ only in ClanMatchFlag. Any other combo text
			// changes neither key.
			if (comboBoxModus.Text == "Normal")
				inicontent[GetLine("MatchMode")+1] = "0";
			else
				if (comboBoxModus.Text == "Match" || comboBoxModus.Text == "Clan-Match")
			{
				inicontent[GetLine("MatchMode")+1] = "1";
				inicontent[GetLine("ClanMatchFlag")+1] = comboBoxModus.Text == "Clan-Match" ? "1" : "0";
			}
			
			// Spieler
			inicontent[GetLine("MinPlayers")+1] = trackBarMinPlayers.Value.ToString();
			inicontent[GetLine("MaxPlayers")+1] = trackBarMaxPlayers.Value.ToString();
			inicontent[GetLine("StayOnTeam")+1] = checkBoxStayOnTeam.Checked ? "1" : "0";
			inicontent[GetLine("AutoBalanceTeams")+1] = checkBoxAutoBalanceTeams.Checked ? "1" : "0";
			// Text-box values are copied verbatim with no number check, including the balancing
			// boxes while they are disabled.
			inicontent[GetLine("MaxNumAllowedTeamChanges")+1] = textBoxMaxNumAllowedTeamChanges.Text;
			inicontent[GetLine("AutoBalanceStartDelay")+1] = textBoxAutoBalanceStartDelay.Text;
			inicontent[GetLine("MaxTeamImbalanceCount")+1] = textBoxMaxTeamImbalanceCount.Text;
			inicontent[GetLine("AllowSpectating")+1] = checkBoxAllowSpectating.Checked ? "1" : "0";
			inicontent[GetLine("AllowFreeSpectating")+1] = checkBoxAllowFreeSpectating.Checked ? "1" : "0";
			inicontent[GetLine("AllowSpectatorVoting")+1] = checkBoxAllowSpectatorVoting.Checked ? "1" : "0";
			
			// MapPool
			inicontent[GetLine("MapCycleFile")+1] = textBoxMapCycleDatei.Text;
			inicontent[GetLine("RandomMapCycle")+1] = checkBoxRandomMapCycle.Checked ? "1" : "0";
			// mappool is rebuilt from the list box, so the list box order becomes the line order
			// of the saved map-cycle file. Each item must be a string, because the foreach casts
			// every item to string.
			mappool.Clear();
			foreach (string zeile in listBoxMapPool.Items)
			{
				mappool.Add(zeile);
			}
			
			// Bot-Modus
			if (comboBoxBotMode.Text == "Teamausgleich")
				inicontent[GetLine("BotMode")+1] = "1";
			else
				if (comboBoxBotMode.Text == "Spieler vs Bots")
				inicontent[GetLine("BotMode")+1] = "2";
			else
				if (comboBoxBotMode.Text == "Erweitert")
				inicontent[GetLine("BotMode")+1] = "3";
			else
				inicontent[GetLine("BotMode")+1] = "0";
			
			inicontent[GetLine("BotMode_AutoEven_NumPlayersPerTeam")+1] = trackBarBotMode_AutoEven_NumPlayersPerTeam.Value.ToString();
			// Difficulty texts map back to "0" and "1"; every other text, including an empty one,
			// is saved as "2". In the same way, any BotMode text other than the three named modes
			// was saved as "0" above.
			if (comboBoxBotMode_AutoEven_BotDifficulty.Text == "Leicht")
				inicontent[GetLine("BotMode_AutoEven_BotDifficulty")+1] = "0";
			else
				if (comboBoxBotMode_AutoEven_BotDifficulty.Text == "Mittel")
				inicontent[GetLine("BotMode_AutoEven_BotDifficulty")+1] = "1";
			else
				inicontent[GetLine("BotMode_AutoEven_BotDifficulty")+1] = "2";
			
			inicontent[GetLine("BotMode_PvsB_NumBots")+1] = trackBarBotMode_PvsB_NumBots.Value.ToString();
			if (comboBoxBotMode_PvsB_BotDifficulty.Text == "Leicht")
				inicontent[GetLine("BotMode_PvsB_BotDifficulty")+1] = "0";
			else
				if (comboBoxBotMode_PvsB_BotDifficulty.Text == "Mittel")
				inicontent[GetLine("BotMode_PvsB_BotDifficulty")+1] = "1";
			else
				inicontent[GetLine("BotMode_PvsB_BotDifficulty")+1] = "2";
			
			// Any team text other than USA / Nato is saved as "1".
			if (comboBoxBotMode_PvsB_BotTeam.Text == "USA / Nato")
				inicontent[GetLine("BotMode_PvsB_BotTeam")+1] = "0";
			else
				inicontent[GetLine("BotMode_PvsB_BotTeam")+1] = "1";
			
			// Erweitert: textBoxActive1 bis textBoxAIDefinition8 für Team1, textBoxActive2_1 bis textBoxAIDefinition2_8 für Team2
			for (int team = 1; team <= 2; team++)
			{
				for (int bot = 1; bot <= 8; bot++)
				{
					foreach (string feld in new string[] {"Active", "Difficulty", "RoleId", "AIDefinition"})
					{
						// Builds the same key and control names Einlesen uses. For team 2, bot 5
						// and field RoleId, the key is BotMode_Advanced_Team2Bot5_RoleId and the
						// control is textBoxRoleId2_5. Controls.Find with true also searches
						// nested containers. [0] takes the first match and throws
						// IndexOutOfRangeException if no control has that name.
						inicontent[GetLine("BotMode_Advanced_Team"+team+"Bot"+bot+"_"+feld)+1] = Controls.Find("textBox"+feld+(team == 1 ? "" : "2_")+bot, true)[0].Text;
					}
				}
			}
			
			// Fortgeschritten
			inicontent[GetLine("TimeLimitMultiplier")+1] = textBoxTimeLimitMultiplier.Text;
			inicontent[GetLine("MaxAllowedIdleTime")+1] = textBoxMaxAllowedIdleTime.Text;
			inicontent[GetLine("ChatTimeSpan")+1] = textBoxChatTimeSpan.Text;
			inicontent[GetLine("MaxChatMessages")+1] = textBoxMaxChatMessages.Text;
			inicontent[GetLine("ChatSpamMuteTime")+1] = textBoxChatSpamMuteTime.Text;
			inicontent[GetLine("RequestTimeSpan")+1] = textBoxRequestTimeSpan.Text;
			inicontent[GetLine("MaxRequests")+1] = textBoxMaxRequests.Text;
			inicontent[GetLine("RequestSpamMuteTime")+1] = textBoxRequestSpamMuteTime.Text;
			inicontent[GetLine("FriendlyFireLimit")+1] = textBoxFriendlyFireLimit.Text;
			inicontent[GetLine("BanFileName")+1] = textBoxBanFileName.Text;
			inicontent[GetLine("BanTime")+1] = textBoxBanTime.Text;
			inicontent[GetLine("MessageOfTheDayFile")+1] = textBoxMessageOfTheDayFile.Text;
			inicontent[GetLine("BannerUrl")+1] = textBoxBannerUrl.Text;
			inicontent[GetLine("FPMMode")+1] = checkBoxFPMMode.Checked ? "1" : "0";
			inicontent[GetLine("NonLinearDominationDisabled")+1] = checkBoxNonLinearDominationDisabled.Checked ? "1" : "0";
			inicontent[GetLine("UseCDKey")+1] = checkBoxUseCDKey.Checked ? "yes" : "no";
			inicontent[GetLine("RankedFlag")+1] = checkBoxRankedFlag.Checked ? "1" : "0";
			inicontent[GetLine("TournamentFlag")+1] = checkBoxTournamentFlag.Checked ? "1" : "0";
			inicontent[GetLine("QueryPort")+1] = textBoxQueryport.Text;
			inicontent[GetLine("GamePortRangeStart")+1] = textBoxPortRange.Text;
			inicontent[GetLine("AdminPort")+1] = textBoxAdminPort.Text;
			inicontent[GetLine("PrivateIP")+1] = textBoxPrivateIP.Text;
			inicontent[GetLine("RestartInterval")+1] = textBoxRestartInterval.Text;
			inicontent[GetLine("UseFireWallSettingsFlag")+1] = checkBoxUseFireWallSettingsFlag.Checked ? "1" : "0";
			
			// The INI is written first. If that write fails, the map-cycle file is not written at
			// all.
			errorcode = WriteFile(dateiPfad, inicontent);
			
			if (errorcode == 0){
				// The map-cycle path uses the current text of textBoxMapCycleDatei, which was also
				// just stored as MapCycleFile. An edited name therefore writes to that name in the
				// INI's folder, which may not be the file Einlesen read.
				errorcode = WriteFile(dateiPfad.Substring(0, dateiPfad.Length-10)+textBoxMapCycleDatei.Text, mappool);
				
				if (errorcode == 0){
					toolStripStatusLabel1.Text = meldungGespeichert;
				}
				else{
					// At this point the INI has already been written, even though the map-cycle
					// file was not.
					toolStripStatusLabel1.Text = meldungMapCycleNichtGespeichert;
				}
			}
			else{
				toolStripStatusLabel1.Text = meldungIniNichtGespeichert;
			}
		}
	}
}
