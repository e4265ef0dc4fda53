using Microsoft.Win32;
using System;

namespace ProfileCreator
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.tabWizard = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lbNaprijed = new System.Windows.Forms.Label();
            this.lbDobrodosli = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lsbAutodeskApp = new System.Windows.Forms.ListBox();
            this.lbAutocad = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lsbARSApp = new System.Windows.Forms.ListBox();
            this.lbOdabirAplikacije = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.lsbProfiles = new System.Windows.Forms.ListBox();
            this.gbProfil = new System.Windows.Forms.GroupBox();
            this.txtNoviProfilNaziv = new System.Windows.Forms.TextBox();
            this.rbtNovi = new System.Windows.Forms.RadioButton();
            this.rbtPostojeci = new System.Windows.Forms.RadioButton();
            this.lbOdabirProfila = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.txtResume = new System.Windows.Forms.TextBox();
            this.txtShortcut = new System.Windows.Forms.TextBox();
            this.lbShortcut = new System.Windows.Forms.Label();
            this.cbShortcut = new System.Windows.Forms.CheckBox();
            this.lbZavrsi = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.btNext = new System.Windows.Forms.Button();
            this.btBack = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbTitle = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabWizard.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.gbProfil.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabWizard
            // 
            this.tabWizard.Controls.Add(this.tabPage1);
            this.tabWizard.Controls.Add(this.tabPage2);
            this.tabWizard.Controls.Add(this.tabPage3);
            this.tabWizard.Controls.Add(this.tabPage4);
            this.tabWizard.Controls.Add(this.tabPage5);
            this.tabWizard.ItemSize = new System.Drawing.Size(0, 1);
            this.tabWizard.Location = new System.Drawing.Point(4, 59);
            this.tabWizard.Margin = new System.Windows.Forms.Padding(4);
            this.tabWizard.Name = "tabWizard";
            this.tabWizard.SelectedIndex = 0;
            this.tabWizard.Size = new System.Drawing.Size(700, 384);
            this.tabWizard.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lbNaprijed);
            this.tabPage1.Controls.Add(this.lbDobrodosli);
            this.tabPage1.Location = new System.Drawing.Point(4, 5);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage1.Size = new System.Drawing.Size(692, 375);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lbNaprijed
            // 
            this.lbNaprijed.Location = new System.Drawing.Point(243, 348);
            this.lbNaprijed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbNaprijed.Name = "lbNaprijed";
            this.lbNaprijed.Size = new System.Drawing.Size(416, 25);
            this.lbNaprijed.TabIndex = 1;
            this.lbNaprijed.Text = "Za nastavak ...";
            // 
            // lbDobrodosli
            // 
            this.lbDobrodosli.Location = new System.Drawing.Point(243, 23);
            this.lbDobrodosli.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDobrodosli.Name = "lbDobrodosli";
            this.lbDobrodosli.Size = new System.Drawing.Size(391, 212);
            this.lbDobrodosli.TabIndex = 0;
            this.lbDobrodosli.Text = "Dobro dosli...";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lsbAutodeskApp);
            this.tabPage2.Controls.Add(this.lbAutocad);
            this.tabPage2.Location = new System.Drawing.Point(4, 5);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage2.Size = new System.Drawing.Size(692, 375);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lsbAutodeskApp
            // 
            this.lsbAutodeskApp.FormattingEnabled = true;
            this.lsbAutodeskApp.ItemHeight = 16;
            this.lsbAutodeskApp.Location = new System.Drawing.Point(247, 78);
            this.lsbAutodeskApp.Margin = new System.Windows.Forms.Padding(4);
            this.lsbAutodeskApp.Name = "lsbAutodeskApp";
            this.lsbAutodeskApp.Size = new System.Drawing.Size(401, 260);
            this.lsbAutodeskApp.TabIndex = 2;
            this.lsbAutodeskApp.SelectedIndexChanged += new System.EventHandler(this.lsbAutodeskApp_SelectedIndexChanged);
            // 
            // lbAutocad
            // 
            this.lbAutocad.Location = new System.Drawing.Point(243, 23);
            this.lbAutocad.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbAutocad.Name = "lbAutocad";
            this.lbAutocad.Size = new System.Drawing.Size(372, 52);
            this.lbAutocad.TabIndex = 0;
            this.lbAutocad.Text = "Odabir AutoCAD-a";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lsbARSApp);
            this.tabPage3.Controls.Add(this.lbOdabirAplikacije);
            this.tabPage3.Location = new System.Drawing.Point(4, 5);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(692, 375);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lsbARSApp
            // 
            this.lsbARSApp.FormattingEnabled = true;
            this.lsbARSApp.ItemHeight = 16;
            this.lsbARSApp.Location = new System.Drawing.Point(247, 78);
            this.lsbARSApp.Margin = new System.Windows.Forms.Padding(4);
            this.lsbARSApp.Name = "lsbARSApp";
            this.lsbARSApp.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lsbARSApp.Size = new System.Drawing.Size(401, 260);
            this.lsbARSApp.TabIndex = 3;
            this.lsbARSApp.SelectedIndexChanged += new System.EventHandler(this.lsbARSApp_SelectedIndexChanged);
            // 
            // lbOdabirAplikacije
            // 
            this.lbOdabirAplikacije.Location = new System.Drawing.Point(243, 23);
            this.lbOdabirAplikacije.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbOdabirAplikacije.Name = "lbOdabirAplikacije";
            this.lbOdabirAplikacije.Size = new System.Drawing.Size(372, 52);
            this.lbOdabirAplikacije.TabIndex = 2;
            this.lbOdabirAplikacije.Text = "Odabir aplikacija koje ćete dodati u profil\\n(moguć je višestruki izbor)";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.lsbProfiles);
            this.tabPage4.Controls.Add(this.gbProfil);
            this.tabPage4.Controls.Add(this.lbOdabirProfila);
            this.tabPage4.Location = new System.Drawing.Point(4, 5);
            this.tabPage4.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(692, 375);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // lsbProfiles
            // 
            this.lsbProfiles.FormattingEnabled = true;
            this.lsbProfiles.ItemHeight = 16;
            this.lsbProfiles.Location = new System.Drawing.Point(247, 63);
            this.lsbProfiles.Margin = new System.Windows.Forms.Padding(4);
            this.lsbProfiles.Name = "lsbProfiles";
            this.lsbProfiles.Size = new System.Drawing.Size(379, 180);
            this.lsbProfiles.TabIndex = 3;
            this.lsbProfiles.SelectedIndexChanged += new System.EventHandler(this.lsbProfiles_SelectedIndexChanged);
            // 
            // gbProfil
            // 
            this.gbProfil.Controls.Add(this.txtNoviProfilNaziv);
            this.gbProfil.Controls.Add(this.rbtNovi);
            this.gbProfil.Controls.Add(this.rbtPostojeci);
            this.gbProfil.Location = new System.Drawing.Point(247, 251);
            this.gbProfil.Margin = new System.Windows.Forms.Padding(4);
            this.gbProfil.Name = "gbProfil";
            this.gbProfil.Padding = new System.Windows.Forms.Padding(4);
            this.gbProfil.Size = new System.Drawing.Size(380, 118);
            this.gbProfil.TabIndex = 6;
            this.gbProfil.TabStop = false;
            this.gbProfil.Text = "Postojeći/novi profil";
            // 
            // txtNoviProfilNaziv
            // 
            this.txtNoviProfilNaziv.Location = new System.Drawing.Point(33, 80);
            this.txtNoviProfilNaziv.Margin = new System.Windows.Forms.Padding(4);
            this.txtNoviProfilNaziv.Name = "txtNoviProfilNaziv";
            this.txtNoviProfilNaziv.Size = new System.Drawing.Size(333, 22);
            this.txtNoviProfilNaziv.TabIndex = 2;
            this.txtNoviProfilNaziv.TextChanged += new System.EventHandler(this.txtNoviProfilNaziv_TextChanged);
            this.txtNoviProfilNaziv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNoviProfilNaziv_KeyDown);
            // 
            // rbtNovi
            // 
            this.rbtNovi.Location = new System.Drawing.Point(8, 52);
            this.rbtNovi.Margin = new System.Windows.Forms.Padding(4);
            this.rbtNovi.Name = "rbtNovi";
            this.rbtNovi.Size = new System.Drawing.Size(360, 30);
            this.rbtNovi.TabIndex = 1;
            this.rbtNovi.TabStop = true;
            this.rbtNovi.Text = "Izraditi novi profil";
            this.rbtNovi.UseVisualStyleBackColor = true;
            this.rbtNovi.CheckedChanged += new System.EventHandler(this.rbtNovi_CheckedChanged);
            // 
            // rbtPostojeci
            // 
            this.rbtPostojeci.Location = new System.Drawing.Point(8, 23);
            this.rbtPostojeci.Margin = new System.Windows.Forms.Padding(4);
            this.rbtPostojeci.Name = "rbtPostojeci";
            this.rbtPostojeci.Size = new System.Drawing.Size(360, 30);
            this.rbtPostojeci.TabIndex = 0;
            this.rbtPostojeci.TabStop = true;
            this.rbtPostojeci.Text = "Koristi postojeći";
            this.rbtPostojeci.UseVisualStyleBackColor = true;
            this.rbtPostojeci.CheckedChanged += new System.EventHandler(this.rbtPostojeci_CheckedChanged);
            // 
            // lbOdabirProfila
            // 
            this.lbOdabirProfila.Location = new System.Drawing.Point(243, 23);
            this.lbOdabirProfila.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbOdabirProfila.Name = "lbOdabirProfila";
            this.lbOdabirProfila.Size = new System.Drawing.Size(372, 41);
            this.lbOdabirProfila.TabIndex = 4;
            this.lbOdabirProfila.Text = "Postojeći profili u odabranom AutoCAD-u:";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.txtResume);
            this.tabPage5.Controls.Add(this.txtShortcut);
            this.tabPage5.Controls.Add(this.lbShortcut);
            this.tabPage5.Controls.Add(this.cbShortcut);
            this.tabPage5.Controls.Add(this.lbZavrsi);
            this.tabPage5.Location = new System.Drawing.Point(4, 5);
            this.tabPage5.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(692, 375);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // txtResume
            // 
            this.txtResume.Location = new System.Drawing.Point(251, 70);
            this.txtResume.Margin = new System.Windows.Forms.Padding(4);
            this.txtResume.Multiline = true;
            this.txtResume.Name = "txtResume";
            this.txtResume.ReadOnly = true;
            this.txtResume.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResume.Size = new System.Drawing.Size(379, 212);
            this.txtResume.TabIndex = 11;
            // 
            // txtShortcut
            // 
            this.txtShortcut.Location = new System.Drawing.Point(436, 327);
            this.txtShortcut.Margin = new System.Windows.Forms.Padding(4);
            this.txtShortcut.Name = "txtShortcut";
            this.txtShortcut.Size = new System.Drawing.Size(193, 22);
            this.txtShortcut.TabIndex = 10;
            // 
            // lbShortcut
            // 
            this.lbShortcut.AutoSize = true;
            this.lbShortcut.Location = new System.Drawing.Point(247, 331);
            this.lbShortcut.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbShortcut.Name = "lbShortcut";
            this.lbShortcut.Size = new System.Drawing.Size(163, 17);
            this.lbShortcut.TabIndex = 9;
            this.lbShortcut.Text = "Naziv \'shortcut\' datoteke";
            // 
            // cbShortcut
            // 
            this.cbShortcut.AutoSize = true;
            this.cbShortcut.Location = new System.Drawing.Point(251, 299);
            this.cbShortcut.Margin = new System.Windows.Forms.Padding(4);
            this.cbShortcut.Name = "cbShortcut";
            this.cbShortcut.Size = new System.Drawing.Size(179, 21);
            this.cbShortcut.TabIndex = 8;
            this.cbShortcut.Text = "Kreiraj Desktop shortcut";
            this.cbShortcut.UseVisualStyleBackColor = true;
            this.cbShortcut.CheckedChanged += new System.EventHandler(this.cbShortcut_CheckedChanged);
            // 
            // lbZavrsi
            // 
            this.lbZavrsi.Location = new System.Drawing.Point(247, 27);
            this.lbZavrsi.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbZavrsi.Name = "lbZavrsi";
            this.lbZavrsi.Size = new System.Drawing.Size(384, 39);
            this.lbZavrsi.TabIndex = 6;
            this.lbZavrsi.Text = "Klikom na Završi";
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(592, 481);
            this.btCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(100, 28);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btNext
            // 
            this.btNext.Location = new System.Drawing.Point(464, 481);
            this.btNext.Margin = new System.Windows.Forms.Padding(4);
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size(100, 28);
            this.btNext.TabIndex = 2;
            this.btNext.Text = "Next";
            this.btNext.UseVisualStyleBackColor = true;
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // btBack
            // 
            this.btBack.Location = new System.Drawing.Point(357, 481);
            this.btBack.Margin = new System.Windows.Forms.Padding(4);
            this.btBack.Name = "btBack";
            this.btBack.Size = new System.Drawing.Size(100, 28);
            this.btBack.TabIndex = 3;
            this.btBack.Text = "Back";
            this.btBack.UseVisualStyleBackColor = true;
            this.btBack.Click += new System.EventHandler(this.btBack_Click);
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(4, 447);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(700, 2);
            this.label5.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ProfileCreator.Properties.Resources.Step3;
            this.pictureBox1.Location = new System.Drawing.Point(0, 57);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(161, 313);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbTitle.Location = new System.Drawing.Point(15, 16);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(684, 31);
            this.lbTitle.TabIndex = 8;
            this.lbTitle.Text = "Title";
            // 
            // label6
            // 
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Location = new System.Drawing.Point(-13, 55);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(733, 1);
            this.label6.TabIndex = 10;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 527);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btBack);
            this.Controls.Add(this.btNext);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.tabWizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "Profile creator V2";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.tabWizard.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.gbProfil.ResumeLayout(false);
            this.gbProfil.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabWizard;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btNext;
        private System.Windows.Forms.Button btBack;
        private System.Windows.Forms.Label lbDobrodosli;
        private System.Windows.Forms.Label lbAutocad;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbNaprijed;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label lbOdabirAplikacije;
        private System.Windows.Forms.Label lbOdabirProfila;
        private System.Windows.Forms.GroupBox gbProfil;
        private System.Windows.Forms.TextBox txtNoviProfilNaziv;
        private System.Windows.Forms.RadioButton rbtNovi;
        private System.Windows.Forms.RadioButton rbtPostojeci;
        private System.Windows.Forms.CheckBox cbShortcut;
        private System.Windows.Forms.Label lbZavrsi;
        private System.Windows.Forms.TextBox txtShortcut;
        private System.Windows.Forms.Label lbShortcut;
        private System.Windows.Forms.TextBox txtResume;
        private ProfileWizardControl m_profileWizard = new ProfileWizardControl();
        private System.Windows.Forms.ListBox lsbAutodeskApp;
        private System.Windows.Forms.ListBox lsbARSApp;
        private System.Windows.Forms.ListBox lsbProfiles;
    }
}
