/*
 * Event handlers for the main form. They reorder and fill the map pool list, read and write the
 * settings file through Einlesen and Speichern, start and stop the server process, and enable or
 * recolour controls that depend on other controls. Whether a read or save worked is judged only by
 * comparing toolStripStatusLabel1 with message fields, so Einlesen and Speichern must leave
 * meldungEingelesen or meldungGespeichert there on success. The shared field selIndex holds the
 * selected position between the insert and remove steps of the move handlers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WICDS_Manager
{
	public partial class mainform : Form
	{
		void buttonEinsRunter_Click(object sender, EventArgs e)
		{
			// A non-empty Text is used as the test that an entry is selected. The last entry
			// cannot move down.
			if (listBoxMapPool.Text != "" && listBoxMapPool.SelectedIndex < listBoxMapPool.Items.Count - 1)
			{
				// The copy goes two places below because removing the original above it shifts it
				// up by one. For [A,B,C] with B selected, inserting at 3 gives [A,B,C,B], removing
				// index 1 gives [A,C,B], and index 2 is then selected.
				listBoxMapPool.Items.Insert(listBoxMapPool.SelectedIndex + 2, listBoxMapPool.SelectedItem);
				// The index is saved before RemoveAt, because removing the selected entry changes
				// SelectedIndex.
				selIndex = listBoxMapPool.SelectedIndex;
				listBoxMapPool.Items.RemoveAt(listBoxMapPool.SelectedIndex);
				listBoxMapPool.SelectedIndex = selIndex + 1;
			}
		}
		
		void buttonEinsHoch_Click(object sender, EventArgs e)
		{
			if (listBoxMapPool.Text != "" && listBoxMapPool.SelectedIndex > 0)
			{
				selIndex = listBoxMapPool.SelectedIndex;
				// Inserting above shifts the original down to selIndex + 1, which is the index
				// removed next. For [A,B,C] with C selected, this gives [A,C,B,C] and then
				// [A,C,B].
				listBoxMapPool.Items.Insert(selIndex - 1, listBoxMapPool.SelectedItem);
				listBoxMapPool.Items.RemoveAt(selIndex + 1);
				listBoxMapPool.SelectedIndex = selIndex - 1;
			}
		}
		
		void buttonNachRechts_Click(object sender, EventArgs e)
		{
			if (listBoxAlleMaps.Text != "")
			{
				// Entries are not checked for duplicates, so the same map can be added several
				// times.
				listBoxMapPool.Items.Add(listBoxAlleMaps.SelectedItem);
			}
		}
		
		void buttonNachRechts2_Click(object sender, EventArgs e)
		{
			if (textBoxEigeneMaps.Text != "")
			{
				// Free text is added exactly as typed, with no check against the known maps.
				listBoxMapPool.Items.Add(textBoxEigeneMaps.Text);
			}
		}
		
		void buttonNachLinks_Click(object sender, EventArgs e)
		{
			if (listBoxMapPool.Text != "")
			{
				listBoxMapPool.Items.RemoveAt(listBoxMapPool.SelectedIndex);
			}
		}
		
		void buttonEinlesen_Click(object sender, EventArgs e)
		{
			openFileDialog1.ShowDialog();
		}
		
		void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			dateiPfad = openFileDialog1.FileName;
			try{
				Einlesen();
			}catch{
				toolStripStatusLabel1.Text = meldungUngueltigerWert;
			}
			// Buttons and tabs stay usable only after a successful read. A failed read leaves them
			// disabled.
			bool eingelesen = toolStripStatusLabel1.Text == meldungEingelesen;
			tabControl1.Enabled = eingelesen;
			buttonSpeichern.Enabled = eingelesen;
			buttonZurueck.Enabled = eingelesen;
			buttonStart.Enabled = eingelesen;
			buttonStop.Enabled = eingelesen;
		}
		
		void buttonSpeichern_Click(object sender, EventArgs e)
		{
			try{
				Speichern();
			}catch{
				toolStripStatusLabel1.Text = meldungFehlerBeimSpeichern;
			}
		}
		
		void buttonZurueck_Click(object sender, EventArgs e)
		{
			try{
				Einlesen();
			}catch{
				toolStripStatusLabel1.Text = meldungUngueltigerWert;
			}
			// Reading again discards unsaved edits. The success message is then replaced so the
			// reset is visible.
			if (toolStripStatusLabel1.Text == meldungEingelesen)
				toolStripStatusLabel1.Text = meldungZurueckgesetzt;
		}
		
		void buttonStart_Click(object sender, EventArgs e)
		{
			try{
				Speichern();
			}catch{
				toolStripStatusLabel1.Text = meldungFehlerBeimSpeichernVorStart;
			}
			// The server is launched only if the save before it succeeded.
			if (toolStripStatusLabel1.Text != meldungGespeichert)
				return;
			try{
				// The last 10 characters of dateiPfad are cut off, which assumes the settings file
				// name is exactly ten characters long. A ten-character file name in D:\wic\ gives
				// D:\wic\wic_ds.exe.
				System.Diagnostics.Process.Start(dateiPfad.Substring(0, dateiPfad.Length - 10) + "wic_ds.exe");
				toolStripStatusLabel1.Text = meldungServerGestartet;
			}catch{
				toolStripStatusLabel1.Text = meldungServerNichtGestartet;
			}
		}
		
		void buttonStop_Click(object sender, EventArgs e)
		{
			// Every process named wic_ds is killed, including ones not started here. The stopped
			// message is shown even if none were running.
			System.Diagnostics.Process[] prozList = System.Diagnostics.Process.GetProcessesByName("wic_ds");
			foreach(System.Diagnostics.Process p in prozList){
				p.Kill();
			}
			toolStripStatusLabel1.Text = meldungServerGestoppt;
		}
		
		void buttonGerman_Click(object sender, EventArgs e)
		{
			TextAufDeutsch();
		}
		
		void buttonEnglish_Click(object sender, EventArgs e)
		{
			TextAufEnglisch();
		}
		
		void trackBarMinPlayers_Scroll(object sender, EventArgs e)
		{
			labelMinPlayers2.Text = this.trackBarMinPlayers.Value.ToString();
			// The label turns red when twice the minimum exceeds the maximum; for example, a
			// minimum of 5 and a maximum of 8 give 10 > 8. Both sliders run this check because
			// either one can break the rule.
			if((Convert.ToInt32(labelMinPlayers2.Text) * 2) > Convert.ToInt32(labelMaxPlayers2.Text)){
				this.labelMinPlayers2.ForeColor = Color.Red;
			}else{
				this.labelMinPlayers2.ForeColor = SystemColors.WindowText;
			}
		}
		
		void trackBarMaxPlayers_Scroll(object sender, EventArgs e)
		{
			labelMaxPlayers2.Text = this.trackBarMaxPlayers.Value.ToString();
			if((Convert.ToInt32(labelMinPlayers2.Text) * 2) > Convert.ToInt32(labelMaxPlayers2.Text)){
				this.labelMinPlayers2.ForeColor = Color.Red;
			}else{
				this.labelMinPlayers2.ForeColor = SystemColors.WindowText;
			}
		}
		
		void checkBoxAutoBalanceTeams_CheckedChanged(object sender, EventArgs e)
		{
			if(checkBoxAutoBalanceTeams.Checked){
				labelMaxTeamImbalanceCount.Enabled = true;
				labelAutoBalanceStartDelay.Enabled = true;
				textBoxAutoBalanceStartDelay.Enabled = true;
				textBoxMaxTeamImbalanceCount.Enabled = true;
			}else{
				labelMaxTeamImbalanceCount.Enabled = false;
				labelAutoBalanceStartDelay.Enabled = false;
				textBoxAutoBalanceStartDelay.Enabled = false;
				textBoxMaxTeamImbalanceCount.Enabled = false;
			}
		}
		
		void comboBoxBotMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Modes are recognised only by their German item text. Any other text disables all
			// three groups.
			if(comboBoxBotMode.Text == "Teamausgleich")
			{
				groupBoxAdvanced.Enabled = false;
				groupBoxAutoTeams.Enabled = true;
				groupBoxPlayervsBots.Enabled = false;
			}
			else if(comboBoxBotMode.Text == "Spieler vs Bots"){
				groupBoxAdvanced.Enabled = false;
				groupBoxAutoTeams.Enabled = false;
				groupBoxPlayervsBots.Enabled = true;
			}
			else if(comboBoxBotMode.Text == "Erweitert"){
				groupBoxAdvanced.Enabled = true;
				groupBoxAutoTeams.Enabled = false;
				groupBoxPlayervsBots.Enabled = false;
			}else{
				groupBoxAdvanced.Enabled = false;
				groupBoxAutoTeams.Enabled = false;
				groupBoxPlayervsBots.Enabled = false;
			}
		}
		
		void trackBarBotMode_AutoEven_NumPlayersPerTeam_Scroll(object sender, EventArgs e)
		{
			labelBotMode_AutoEven_NumPlayersPerTeam2.Text = trackBarBotMode_AutoEven_NumPlayersPerTeam.Value.ToString();
		}
		
		void trackBarBotMode_PvsB_NumBots_Scroll(object sender, EventArgs e)
		{
			labelBotMode_PvsB_NumBots2.Text = trackBarBotMode_PvsB_NumBots.Value.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
