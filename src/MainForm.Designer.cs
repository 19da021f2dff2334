using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DataLoggerREF601R2
{
	public partial class MainForm
	{
		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public MainForm()
			: base()
		{
			AppSettings = new DataLoggerSettings();
			AskConfirmExit = true;
			pLangMan = new LangManager();
			mb = new ModbusInterface();
			pRefData = new RefData();
			LastExportFileName = null;

			LoadSettings();
			mPreviousScrollPosition = null;

			InitializeComponent();
			this.ActiveControl = MainMenuStrip;
		}

		//Form esegue l'override per pulire l'elenco dei componenti.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					mb.IModbusEnd();
				}
				catch (DllNotFoundException)
				{
				}

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Richiesto da Progettazione Windows Form

		//Nota: la procedura che segue è richiesta da Progettazione Windows Form
		//Può essere modificata utilizzando Progettazione Windows Form.  
		//Non modificarla mediante l'editor del codice.
		private System.Windows.Forms.MenuStrip MainMenu;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem EsciMenu;
		private System.Windows.Forms.ToolStripMenuItem azioniToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem leggiDalDispositivoMenu;
		private System.Windows.Forms.ToolStripMenuItem CancellaTuttoMenu;
		private System.Windows.Forms.ToolStripMenuItem opzioniToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem configurazioneToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ComunicazioneToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
		private System.Windows.Forms.ListView m_EventList;
		private System.Windows.Forms.Label Lab_TipoModello;
		private System.Windows.Forms.GroupBox BoxCfgParam;
		private System.Windows.Forms.TextBox m_TipoModello;
		private System.Windows.Forms.ColumnHeader Numero;
		private System.Windows.Forms.ColumnHeader Data;
		private System.Windows.Forms.ColumnHeader Ora;
		private System.Windows.Forms.ColumnHeader Descrizione;
		private System.Windows.Forms.TextBox m_VerSWComm;
		private System.Windows.Forms.Label Lab_VerSWComm;
		private System.Windows.Forms.TextBox m_VerSWBase;
		private System.Windows.Forms.Label Lab_VerSWBase;
		private System.Windows.Forms.TextBox m_Frequenza;
		private System.Windows.Forms.Label Lab_Frequenza;
		private System.Windows.Forms.TextBox m_Terra;
		private System.Windows.Forms.Label Lab_Terra;
		private System.Windows.Forms.TextBox m_CorrenteNominale;
		private System.Windows.Forms.Label Lab_CorrenteNominale;
		private System.Windows.Forms.TextBox m_Ora;
		private System.Windows.Forms.Label Lab_Ora;
		private System.Windows.Forms.TextBox m_Data;
		private System.Windows.Forms.Label Lab_Data;
		private System.Windows.Forms.GroupBox BoxListaEventi;
		private System.Windows.Forms.ToolStrip MainTool;
		private System.Windows.Forms.ToolStripButton leggiDalDispositivoToolStrip;
		private System.Windows.Forms.ToolStripButton CancellaTuttoToolStrip;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton EsportaSuFileTool;
		private System.Windows.Forms.ToolStripButton ComunicazioneTool;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel StatusCampoStato;
		private System.Windows.Forms.ToolStripStatusLabel StatusCampoCOM;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Diagnostics.Process ProcessoStampa;
		private System.Windows.Forms.ToolStripMenuItem guidaToolStripMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem informazioniToolStripMenu;
		private System.Windows.Forms.ToolStripStatusLabel StatusCampoDataoraCorrente;
		private System.Windows.Forms.Timer timerAggioraDataora;
		private System.Windows.Forms.ToolStripStatusLabel StatusCampoLogo;
		private System.Windows.Forms.ToolStripButton StampaTool;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem EsportaSuFileMenu;
		private System.Windows.Forms.ToolStripMenuItem StampaMenu;
		private DataLoggerSettings AppSettings;
		private RefData pRefData;
		private ModbusInterface mb;
		private LangManager pLangMan;
		private string LastExportFileName;
		private bool AskConfirmExit;
		private System.Windows.Forms.ToolStripMenuItem SetDatetimeMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private ValueType mPreviousScrollPosition;
		private void AbilitaDisabilitaComandi()
		{
			CancellaTuttoToolStrip.Enabled = pRefData.Valid_Prop;
			CancellaTuttoMenu.Enabled = pRefData.Valid_Prop;
			EsportaSuFileMenu.Enabled = pRefData.Valid_Prop;
			EsportaSuFileTool.Enabled = pRefData.Valid_Prop;
			StampaMenu.Enabled = pRefData.Valid_Prop && LastExportFileName != null;
			StampaTool.Enabled = pRefData.Valid_Prop && LastExportFileName != null;
		}
		private void VisualizzaDati()
		{
			string dataStr = null;
			string oraStr = null;
			string descrStr = null;
			if (pRefData.Valid_Prop)
			{
				m_TipoModello.Text = pLangMan.ModelloString(pRefData.Generali.Modello);
				m_CorrenteNominale.Text = pLangMan.CorrenteNominaleString(pRefData.Generali.CorrenteNominale);
				m_Terra.Text = pLangMan.TerraString(pRefData.Generali.Terra);
				m_VerSWBase.Text = pLangMan.VerSWBaseString(pRefData.Generali.VerSWBase);
				m_VerSWComm.Text = pLangMan.VerSWCommString(pRefData.Generali.VerSWComm);
				m_Frequenza.Text = pLangMan.FrequenzaString(pRefData.Generali.Frequenza);
				m_Data.Text = pLangMan.DataString(pRefData.Generali.GetDateTime());
				m_Ora.Text = pLangMan.OraString(pRefData.Generali.GetDateTime());
			}
			else
			{
				m_TipoModello.Text = "";
				m_CorrenteNominale.Text = "";
				m_Terra.Text = "";
				m_VerSWBase.Text = "";
				m_VerSWComm.Text = "";
				m_Frequenza.Text = "";
				m_Data.Text = "";
				m_Ora.Text = "";
			}
			m_EventList.Items.Clear();
			if (pRefData.Valid_Prop)
			{
				for (int i = 0; i < 100; i++)
				{
					RefEvent rif = pRefData.Eventi[i];
					string numStr = (i + 1).ToString();
					dataStr = pLangMan.EventoDataString(rif.GetDateTime());
					oraStr = pLangMan.EventoOraString(rif.GetDateTime());
					descrStr = pLangMan.EventoDescrizioneString(rif.Type, rif.SubType);
					System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(new string[] { numStr, dataStr, oraStr, descrStr }, -1);
					m_EventList.Items.AddRange(new System.Windows.Forms.ListViewItem[] { item });
				}
			}
			if (!pRefData.Valid_Prop && pRefData.Error == 0)
			{
				StatusCampoStato.Text = pLangMan.InfoDatiNonPresenti();
			}
			else
			{
				StatusCampoStato.Text = pLangMan.InfoUltimaAcquisizione(pRefData.Error, pRefData.NumEventi);
			}
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.MainMenu = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EsportaSuFileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.StampaMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.EsciMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.azioniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.leggiDalDispositivoMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.SetDatetimeMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CancellaTuttoMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.opzioniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configurazioneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ComunicazioneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.guidaToolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.informazioniToolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.m_EventList = new System.Windows.Forms.ListView();
			this.Numero = new System.Windows.Forms.ColumnHeader();
			this.Data = new System.Windows.Forms.ColumnHeader();
			this.Ora = new System.Windows.Forms.ColumnHeader();
			this.Descrizione = new System.Windows.Forms.ColumnHeader();
			this.Lab_TipoModello = new System.Windows.Forms.Label();
			this.BoxCfgParam = new System.Windows.Forms.GroupBox();
			this.m_Ora = new System.Windows.Forms.TextBox();
			this.Lab_Ora = new System.Windows.Forms.Label();
			this.m_Data = new System.Windows.Forms.TextBox();
			this.Lab_Data = new System.Windows.Forms.Label();
			this.m_VerSWComm = new System.Windows.Forms.TextBox();
			this.Lab_VerSWComm = new System.Windows.Forms.Label();
			this.m_VerSWBase = new System.Windows.Forms.TextBox();
			this.Lab_VerSWBase = new System.Windows.Forms.Label();
			this.m_Frequenza = new System.Windows.Forms.TextBox();
			this.Lab_Frequenza = new System.Windows.Forms.Label();
			this.m_Terra = new System.Windows.Forms.TextBox();
			this.Lab_Terra = new System.Windows.Forms.Label();
			this.m_CorrenteNominale = new System.Windows.Forms.TextBox();
			this.Lab_CorrenteNominale = new System.Windows.Forms.Label();
			this.m_TipoModello = new System.Windows.Forms.TextBox();
			this.BoxListaEventi = new System.Windows.Forms.GroupBox();
			this.MainTool = new System.Windows.Forms.ToolStrip();
			this.leggiDalDispositivoToolStrip = new System.Windows.Forms.ToolStripButton();
			this.CancellaTuttoToolStrip = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.EsportaSuFileTool = new System.Windows.Forms.ToolStripButton();
			this.StampaTool = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.ComunicazioneTool = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.StatusCampoStato = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusCampoDataoraCorrente = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusCampoCOM = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusCampoLogo = new System.Windows.Forms.ToolStripStatusLabel();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.ProcessoStampa = new System.Diagnostics.Process();
			this.timerAggioraDataora = new System.Windows.Forms.Timer(this.components);
			this.MainMenu.SuspendLayout();
			this.BoxCfgParam.SuspendLayout();
			this.BoxListaEventi.SuspendLayout();
			this.MainTool.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			//MainMenu
			//
			resources.ApplyResources(this.MainMenu, "MainMenu");
			this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.azioniToolStripMenuItem,
				this.opzioniToolStripMenuItem,
				this.HelpToolStripMenuItem });
			this.MainMenu.Name = "MainMenu";
			this.MainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.MainMenu.ItemClicked += this.MainMenu_ItemClicked;
			//
			//fileToolStripMenuItem
			//
			resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EsportaSuFileMenu,
				this.StampaMenu,
				this.toolStripSeparator3,
				this.EsciMenu });
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			//
			//EsportaSuFileMenu
			//
			resources.ApplyResources(this.EsportaSuFileMenu, "EsportaSuFileMenu");
			this.EsportaSuFileMenu.Name = "EsportaSuFileMenu";
			this.EsportaSuFileMenu.Click += this.EsportaSuFileMenu_Click;
			//
			//StampaMenu
			//
			resources.ApplyResources(this.StampaMenu, "StampaMenu");
			this.StampaMenu.Name = "StampaMenu";
			this.StampaMenu.Click += this.StampaMenu_Click;
			//
			//toolStripSeparator3
			//
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			//
			//EsciMenu
			//
			resources.ApplyResources(this.EsciMenu, "EsciMenu");
			this.EsciMenu.Name = "EsciMenu";
			this.EsciMenu.Click += this.EsciMenu_Click;
			//
			//azioniToolStripMenuItem
			//
			resources.ApplyResources(this.azioniToolStripMenuItem, "azioniToolStripMenuItem");
			this.azioniToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.leggiDalDispositivoMenu,
				this.SetDatetimeMenu,
				this.CancellaTuttoMenu });
			this.azioniToolStripMenuItem.Name = "azioniToolStripMenuItem";
			//
			//leggiDalDispositivoMenu
			//
			resources.ApplyResources(this.leggiDalDispositivoMenu, "leggiDalDispositivoMenu");
			this.leggiDalDispositivoMenu.Name = "leggiDalDispositivoMenu";
			this.leggiDalDispositivoMenu.Click += this.LeggiDalDispositivoMenu_Click;
			//
			//SetDatetimeMenu
			//
			resources.ApplyResources(this.SetDatetimeMenu, "SetDatetimeMenu");
			this.SetDatetimeMenu.Name = "SetDatetimeMenu";
			this.SetDatetimeMenu.Click += this.SetDatetimeMenu_Click;
			//
			//CancellaTuttoMenu
			//
			resources.ApplyResources(this.CancellaTuttoMenu, "CancellaTuttoMenu");
			this.CancellaTuttoMenu.Name = "CancellaTuttoMenu";
			this.CancellaTuttoMenu.Click += this.CancellaTuttoMenu_Click;
			//
			//opzioniToolStripMenuItem
			//
			resources.ApplyResources(this.opzioniToolStripMenuItem, "opzioniToolStripMenuItem");
			this.opzioniToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.configurazioneToolStripMenuItem,
				this.ComunicazioneToolStripMenuItem });
			this.opzioniToolStripMenuItem.Name = "opzioniToolStripMenuItem";
			//
			//configurazioneToolStripMenuItem
			//
			resources.ApplyResources(this.configurazioneToolStripMenuItem, "configurazioneToolStripMenuItem");
			this.configurazioneToolStripMenuItem.Name = "configurazioneToolStripMenuItem";
			this.configurazioneToolStripMenuItem.Click += this.configurazioneToolStripMenuItem_Click;
			//
			//ComunicazioneToolStripMenuItem
			//
			resources.ApplyResources(this.ComunicazioneToolStripMenuItem, "ComunicazioneToolStripMenuItem");
			this.ComunicazioneToolStripMenuItem.Name = "ComunicazioneToolStripMenuItem";
			this.ComunicazioneToolStripMenuItem.Click += this.ComunicazioneToolStripMenuItem_Click;
			//
			//HelpToolStripMenuItem
			//
			resources.ApplyResources(this.HelpToolStripMenuItem, "HelpToolStripMenuItem");
			this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.guidaToolStripMenu,
				this.toolStripSeparator2,
				this.informazioniToolStripMenu });
			this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
			//
			//guidaToolStripMenu
			//
			resources.ApplyResources(this.guidaToolStripMenu, "guidaToolStripMenu");
			this.guidaToolStripMenu.Name = "guidaToolStripMenu";
			this.guidaToolStripMenu.Click += this.guidaToolStripMenu_Click;
			//
			//toolStripSeparator2
			//
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			//
			//informazioniToolStripMenu
			//
			resources.ApplyResources(this.informazioniToolStripMenu, "informazioniToolStripMenu");
			this.informazioniToolStripMenu.Name = "informazioniToolStripMenu";
			this.informazioniToolStripMenu.Click += this.informazioniToolStripMenu_Click;
			//
			//m_EventList
			//
			resources.ApplyResources(this.m_EventList, "m_EventList");
			this.m_EventList.AutoArrange = false;
			this.m_EventList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.Numero,
				this.Data,
				this.Ora,
				this.Descrizione });
			this.m_EventList.GridLines = true;
			this.m_EventList.MultiSelect = false;
			this.m_EventList.Name = "m_EventList";
			this.m_EventList.ShowItemToolTips = true;
			this.m_EventList.UseCompatibleStateImageBehavior = false;
			this.m_EventList.View = System.Windows.Forms.View.Details;
			this.m_EventList.SelectedIndexChanged += this.m_EventList_SelectedIndexChanged;
			//
			//Numero
			//
			resources.ApplyResources(this.Numero, "Numero");
			//
			//Data
			//
			resources.ApplyResources(this.Data, "Data");
			//
			//Ora
			//
			resources.ApplyResources(this.Ora, "Ora");
			//
			//Descrizione
			//
			resources.ApplyResources(this.Descrizione, "Descrizione");
			//
			//Lab_TipoModello
			//
			resources.ApplyResources(this.Lab_TipoModello, "Lab_TipoModello");
			this.Lab_TipoModello.Name = "Lab_TipoModello";
			this.Lab_TipoModello.Tag = "";
			//
			//BoxCfgParam
			//
			resources.ApplyResources(this.BoxCfgParam, "BoxCfgParam");
			this.BoxCfgParam.BackColor = System.Drawing.Color.Transparent;
			this.BoxCfgParam.Controls.Add(this.m_Ora);
			this.BoxCfgParam.Controls.Add(this.Lab_Ora);
			this.BoxCfgParam.Controls.Add(this.m_Data);
			this.BoxCfgParam.Controls.Add(this.Lab_Data);
			this.BoxCfgParam.Controls.Add(this.m_VerSWComm);
			this.BoxCfgParam.Controls.Add(this.Lab_VerSWComm);
			this.BoxCfgParam.Controls.Add(this.m_VerSWBase);
			this.BoxCfgParam.Controls.Add(this.Lab_VerSWBase);
			this.BoxCfgParam.Controls.Add(this.m_Frequenza);
			this.BoxCfgParam.Controls.Add(this.Lab_Frequenza);
			this.BoxCfgParam.Controls.Add(this.m_Terra);
			this.BoxCfgParam.Controls.Add(this.Lab_Terra);
			this.BoxCfgParam.Controls.Add(this.m_CorrenteNominale);
			this.BoxCfgParam.Controls.Add(this.Lab_CorrenteNominale);
			this.BoxCfgParam.Controls.Add(this.m_TipoModello);
			this.BoxCfgParam.Controls.Add(this.Lab_TipoModello);
			this.BoxCfgParam.Name = "BoxCfgParam";
			this.BoxCfgParam.TabStop = false;
			//
			//m_Ora
			//
			resources.ApplyResources(this.m_Ora, "m_Ora");
			this.m_Ora.BackColor = System.Drawing.SystemColors.Window;
			this.m_Ora.Name = "m_Ora";
			this.m_Ora.ReadOnly = true;
			//
			//Lab_Ora
			//
			resources.ApplyResources(this.Lab_Ora, "Lab_Ora");
			this.Lab_Ora.Name = "Lab_Ora";
			this.Lab_Ora.Tag = "";
			//
			//m_Data
			//
			resources.ApplyResources(this.m_Data, "m_Data");
			this.m_Data.BackColor = System.Drawing.SystemColors.Window;
			this.m_Data.Name = "m_Data";
			this.m_Data.ReadOnly = true;
			//
			//Lab_Data
			//
			resources.ApplyResources(this.Lab_Data, "Lab_Data");
			this.Lab_Data.Name = "Lab_Data";
			this.Lab_Data.Tag = "";
			//
			//m_VerSWComm
			//
			resources.ApplyResources(this.m_VerSWComm, "m_VerSWComm");
			this.m_VerSWComm.BackColor = System.Drawing.SystemColors.Window;
			this.m_VerSWComm.Name = "m_VerSWComm";
			this.m_VerSWComm.ReadOnly = true;
			//
			//Lab_VerSWComm
			//
			resources.ApplyResources(this.Lab_VerSWComm, "Lab_VerSWComm");
			this.Lab_VerSWComm.Name = "Lab_VerSWComm";
			this.Lab_VerSWComm.Tag = "";
			//
			//m_VerSWBase
			//
			resources.ApplyResources(this.m_VerSWBase, "m_VerSWBase");
			this.m_VerSWBase.BackColor = System.Drawing.SystemColors.Window;
			this.m_VerSWBase.Name = "m_VerSWBase";
			this.m_VerSWBase.ReadOnly = true;
			//
			//Lab_VerSWBase
			//
			resources.ApplyResources(this.Lab_VerSWBase, "Lab_VerSWBase");
			this.Lab_VerSWBase.Name = "Lab_VerSWBase";
			this.Lab_VerSWBase.Tag = "";
			//
			//m_Frequenza
			//
			resources.ApplyResources(this.m_Frequenza, "m_Frequenza");
			this.m_Frequenza.BackColor = System.Drawing.SystemColors.Window;
			this.m_Frequenza.Name = "m_Frequenza";
			this.m_Frequenza.ReadOnly = true;
			//
			//Lab_Frequenza
			//
			resources.ApplyResources(this.Lab_Frequenza, "Lab_Frequenza");
			this.Lab_Frequenza.Name = "Lab_Frequenza";
			this.Lab_Frequenza.Tag = "";
			//
			//m_Terra
			//
			resources.ApplyResources(this.m_Terra, "m_Terra");
			this.m_Terra.BackColor = System.Drawing.SystemColors.Window;
			this.m_Terra.Name = "m_Terra";
			this.m_Terra.ReadOnly = true;
			//
			//Lab_Terra
			//
			resources.ApplyResources(this.Lab_Terra, "Lab_Terra");
			this.Lab_Terra.Name = "Lab_Terra";
			this.Lab_Terra.Tag = "";
			//
			//m_CorrenteNominale
			//
			resources.ApplyResources(this.m_CorrenteNominale, "m_CorrenteNominale");
			this.m_CorrenteNominale.BackColor = System.Drawing.SystemColors.Window;
			this.m_CorrenteNominale.Name = "m_CorrenteNominale";
			this.m_CorrenteNominale.ReadOnly = true;
			//
			//Lab_CorrenteNominale
			//
			resources.ApplyResources(this.Lab_CorrenteNominale, "Lab_CorrenteNominale");
			this.Lab_CorrenteNominale.Name = "Lab_CorrenteNominale";
			this.Lab_CorrenteNominale.Tag = "";
			//
			//m_TipoModello
			//
			resources.ApplyResources(this.m_TipoModello, "m_TipoModello");
			this.m_TipoModello.BackColor = System.Drawing.SystemColors.Window;
			this.m_TipoModello.Name = "m_TipoModello";
			this.m_TipoModello.ReadOnly = true;
			//
			//BoxListaEventi
			//
			resources.ApplyResources(this.BoxListaEventi, "BoxListaEventi");
			this.BoxListaEventi.Controls.Add(this.m_EventList);
			this.BoxListaEventi.Name = "BoxListaEventi";
			this.BoxListaEventi.TabStop = false;
			//
			//MainTool
			//
			resources.ApplyResources(this.MainTool, "MainTool");
			this.MainTool.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.MainTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.leggiDalDispositivoToolStrip,
				this.CancellaTuttoToolStrip,
				this.toolStripSeparator1,
				this.EsportaSuFileTool,
				this.StampaTool,
				this.toolStripSeparator4,
				this.ComunicazioneTool });
			this.MainTool.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.MainTool.Name = "MainTool";
			this.MainTool.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			//
			//leggiDalDispositivoToolStrip
			//
			resources.ApplyResources(this.leggiDalDispositivoToolStrip, "leggiDalDispositivoToolStrip");
			this.leggiDalDispositivoToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.leggiDalDispositivoToolStrip.Name = "leggiDalDispositivoToolStrip";
			this.leggiDalDispositivoToolStrip.Click += this.LeggiDalDispositivoTool_Click;
			//
			//CancellaTuttoToolStrip
			//
			resources.ApplyResources(this.CancellaTuttoToolStrip, "CancellaTuttoToolStrip");
			this.CancellaTuttoToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.CancellaTuttoToolStrip.Name = "CancellaTuttoToolStrip";
			this.CancellaTuttoToolStrip.Click += this.CancellaTuttoTool_Click;
			//
			//toolStripSeparator1
			//
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			//
			//EsportaSuFileTool
			//
			resources.ApplyResources(this.EsportaSuFileTool, "EsportaSuFileTool");
			this.EsportaSuFileTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.EsportaSuFileTool.Name = "EsportaSuFileTool";
			this.EsportaSuFileTool.Click += this.EsportaSuFileTool_Click;
			//
			//StampaTool
			//
			resources.ApplyResources(this.StampaTool, "StampaTool");
			this.StampaTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.StampaTool.Name = "StampaTool";
			this.StampaTool.Click += this.StampaTool_Click;
			//
			//toolStripSeparator4
			//
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			//
			//ComunicazioneTool
			//
			resources.ApplyResources(this.ComunicazioneTool, "ComunicazioneTool");
			this.ComunicazioneTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ComunicazioneTool.Name = "ComunicazioneTool";
			this.ComunicazioneTool.Click += this.ComunicazioneTool_Click;
			//
			//statusStrip1
			//
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.StatusCampoStato,
				this.StatusCampoDataoraCorrente,
				this.StatusCampoCOM,
				this.StatusCampoLogo });
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.statusStrip1.SizingGrip = false;
			//
			//StatusCampoStato
			//
			resources.ApplyResources(this.StatusCampoStato, "StatusCampoStato");
			this.StatusCampoStato.Name = "StatusCampoStato";
			this.StatusCampoStato.Spring = true;
			//
			//StatusCampoDataoraCorrente
			//
			resources.ApplyResources(this.StatusCampoDataoraCorrente, "StatusCampoDataoraCorrente");
			this.StatusCampoDataoraCorrente.BorderSides = (System.Windows.Forms.ToolStripStatusLabelBorderSides)(System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right);
			this.StatusCampoDataoraCorrente.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.StatusCampoDataoraCorrente.Name = "StatusCampoDataoraCorrente";
			//
			//StatusCampoCOM
			//
			resources.ApplyResources(this.StatusCampoCOM, "StatusCampoCOM");
			this.StatusCampoCOM.BorderSides = (System.Windows.Forms.ToolStripStatusLabelBorderSides)(System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right);
			this.StatusCampoCOM.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.StatusCampoCOM.Name = "StatusCampoCOM";
			//
			//StatusCampoLogo
			//
			resources.ApplyResources(this.StatusCampoLogo, "StatusCampoLogo");
			this.StatusCampoLogo.BorderSides = (System.Windows.Forms.ToolStripStatusLabelBorderSides)(System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right);
			this.StatusCampoLogo.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.StatusCampoLogo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.StatusCampoLogo.Name = "StatusCampoLogo";
			//
			//saveFileDialog
			//
			resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
			this.saveFileDialog.RestoreDirectory = true;
			//
			//ProcessoStampa
			//
			this.ProcessoStampa.StartInfo.Domain = "";
			this.ProcessoStampa.StartInfo.LoadUserProfile = false;
			this.ProcessoStampa.StartInfo.Password = null;
			this.ProcessoStampa.StartInfo.StandardErrorEncoding = null;
			this.ProcessoStampa.StartInfo.StandardOutputEncoding = null;
			this.ProcessoStampa.StartInfo.UserName = "";
			this.ProcessoStampa.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
			this.ProcessoStampa.SynchronizingObject = this;
			//
			//timerAggioraDataora
			//
			this.timerAggioraDataora.Enabled = true;
			this.timerAggioraDataora.Interval = 800;
			this.timerAggioraDataora.Tick += this.timerAggioraDataora_Tick;
			//
			//MainForm
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.MainTool);
			this.Controls.Add(this.BoxCfgParam);
			this.Controls.Add(this.MainMenu);
			this.Controls.Add(this.BoxListaEventi);
			this.HelpButton = true;
			this.MainMenuStrip = this.MainMenu;
			this.Name = "MainForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Activated += this.MainForm_Activated;
			this.Deactivate += this.MainForm_Deactivate;
			this.FormClosing += this.MainForm_FormClosing;
			this.Load += this.MainForm_Load;
			this.HelpRequested += this.MainForm_HelpRequested;
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.BoxCfgParam.ResumeLayout(false);
			this.BoxCfgParam.PerformLayout();
			this.BoxListaEventi.ResumeLayout(false);
			this.MainTool.ResumeLayout(false);
			this.MainTool.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private void ApplicaLanguage()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			resources.ApplyResources(MainMenu, "MainMenu");
			resources.ApplyResources(fileToolStripMenuItem, "fileToolStripMenuItem");
			resources.ApplyResources(EsciMenu, "EsciMenu");
			resources.ApplyResources(azioniToolStripMenuItem, "azioniToolStripMenuItem");
			resources.ApplyResources(leggiDalDispositivoMenu, "leggiDalDispositivoMenu");
			resources.ApplyResources(CancellaTuttoMenu, "CancellaTuttoMenu");
			resources.ApplyResources(EsportaSuFileMenu, "EsportaSuFileMenu");
			resources.ApplyResources(StampaMenu, "StampaMenu");
			resources.ApplyResources(opzioniToolStripMenuItem, "opzioniToolStripMenuItem");
			resources.ApplyResources(configurazioneToolStripMenuItem, "configurazioneToolStripMenuItem");
			resources.ApplyResources(ComunicazioneToolStripMenuItem, "ComunicazioneToolStripMenuItem");
			resources.ApplyResources(HelpToolStripMenuItem, "HelpToolStripMenuItem");
			resources.ApplyResources(guidaToolStripMenu, "guidaToolStripMenu");
			resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
			resources.ApplyResources(informazioniToolStripMenu, "informazioniToolStripMenu");

			resources.ApplyResources(m_EventList, "m_EventList");
			resources.ApplyResources(Numero, "Numero");
			resources.ApplyResources(Data, "Data");
			resources.ApplyResources(Ora, "Ora");
			resources.ApplyResources(Descrizione, "Descrizione");

			resources.ApplyResources(Lab_TipoModello, "Lab_TipoModello");
			resources.ApplyResources(BoxCfgParam, "BoxCfgParam");
			resources.ApplyResources(m_Ora, "m_Ora");
			resources.ApplyResources(Lab_Ora, "Lab_Ora");
			resources.ApplyResources(m_Data, "m_Data");
			resources.ApplyResources(Lab_Data, "Lab_Data");
			resources.ApplyResources(m_VerSWComm, "m_VerSWComm");
			resources.ApplyResources(Lab_VerSWComm, "Lab_VerSWComm");
			resources.ApplyResources(m_VerSWBase, "m_VerSWBase");
			resources.ApplyResources(Lab_VerSWBase, "Lab_VerSWBase");
			resources.ApplyResources(m_Frequenza, "m_Frequenza");
			resources.ApplyResources(Lab_Frequenza, "Lab_Frequenza");
			resources.ApplyResources(m_Terra, "m_Terra");
			resources.ApplyResources(Lab_Terra, "Lab_Terra");
			resources.ApplyResources(m_CorrenteNominale, "m_CorrenteNominale");
			resources.ApplyResources(Lab_CorrenteNominale, "Lab_CorrenteNominale");
			resources.ApplyResources(m_TipoModello, "m_TipoModello");
			resources.ApplyResources(BoxListaEventi, "BoxListaEventi");

			resources.ApplyResources(MainTool, "MainTool");
			resources.ApplyResources(leggiDalDispositivoToolStrip, "leggiDalDispositivoToolStrip");
			resources.ApplyResources(CancellaTuttoToolStrip, "CancellaTuttoToolStrip");
			resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
			resources.ApplyResources(EsportaSuFileTool, "EsportaSuFileTool");
			resources.ApplyResources(StampaTool, "StampaTool");

			resources.ApplyResources(statusStrip1, "statusStrip1");
			resources.ApplyResources(StatusCampoStato, "StatusCampoStato");
			resources.ApplyResources(StatusCampoDataoraCorrente, "StatusCampoDataoraCorrente");
			resources.ApplyResources(StatusCampoCOM, "StatusCampoCOM");
			resources.ApplyResources(StatusCampoLogo, "StatusCampoLogo");

			resources.ApplyResources(saveFileDialog, "saveFileDialog");
			resources.ApplyResources(SetDatetimeMenu, "SetDatetimeMenu");
			resources.ApplyResources(ComunicazioneTool, "ComunicazioneTool");
			resources.ApplyResources(this, "$this");

			VisualizzaDati();
			StatusCampoCOM.Text = mb.StringComPort;
		}
		private void m_EventList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		private void MainMenu_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
		}
		private void LeggiDalDispositivoTool_Click(object sender, System.EventArgs e)
		{
			LeggiDalDispositivo();
		}
		private void LeggiDalDispositivoMenu_Click(object sender, System.EventArgs e)
		{
			LeggiDalDispositivo();
		}
		private void CancellaTuttoMenu_Click(object sender, System.EventArgs e)
		{
			CancellaTutto();
		}
		private void CancellaTuttoTool_Click(object sender, System.EventArgs e)
		{
			CancellaTutto();
		}
		private void EsportaSuFileMenu_Click(object sender, System.EventArgs e)
		{
			EsportaSuFile();
		}
		private void EsportaSuFileTool_Click(object sender, System.EventArgs e)
		{
			EsportaSuFile();
		}
		private void EsportaSuFile()
		{
			if (pRefData.Valid_Prop)
			{
				DateTime now = DateTime.Now;
				string userFileName = string.Format("REF601R2DataLoggerReport_{0:D04}-{1:D02}-{2:D02}_{3:D02}-{4:D02}-{5:D02}", now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
				saveFileDialog.FileName = userFileName;
				saveFileDialog.Filter = pLangMan.FiltroEsportazioneFile();
				saveFileDialog.FilterIndex = 1;
				saveFileDialog.RestoreDirectory = true;
				if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					string fileName = saveFileDialog.FileName;
					if (saveFileDialog.FilterIndex == 1)
					{
						EsportaSuCSV(fileName, now);
					}
					else
					{
						EsportaSuHTML(fileName, now);
					}
					AbilitaDisabilitaComandi();
				}
			}
		}
		private void EsportaSuCSV(string fileName, DateTime now)
		{
			string listSep = pLangMan.ListSeparatorChar();
			System.IO.StreamWriter fo = null;
			try
			{
				fo = new System.IO.StreamWriter(fileName);
				fo.WriteLine(string.Format("{0}{0}{1}", listSep, pLangMan.NomeApplicazione()));
				fo.WriteLine(string.Format("{0}{1}{2} {3}", pLangMan.DescDataoraReport().ToUpper(), listSep, now.ToShortDateString(), now.ToLongTimeString()));
				fo.WriteLine(BoxCfgParam.Text.ToUpper());
				fo.WriteLine(string.Format("{1}{0}{2}", listSep, Lab_TipoModello.Text, pLangMan.ModelloString(pRefData.Generali.Modello)));
				fo.WriteLine(string.Format("{1}{0}{2}", listSep, Lab_Terra.Text, pLangMan.TerraString(pRefData.Generali.Terra)));
				fo.WriteLine(string.Format("{1}{0}{2}", listSep, Lab_CorrenteNominale.Text, pLangMan.CorrenteNominaleString(pRefData.Generali.CorrenteNominale)));
				fo.WriteLine(string.Format("{1}{0}{2}", listSep, Lab_VerSWBase.Text, pLangMan.VerSWBaseString(pRefData.Generali.VerSWBase)));
				fo.WriteLine(string.Format("{1}{0}{2}", listSep, Lab_VerSWComm.Text, pLangMan.VerSWCommString(pRefData.Generali.VerSWComm)));
				fo.WriteLine(string.Format("{1}{0}{2}", listSep, Lab_Frequenza.Text, pLangMan.FrequenzaString(pRefData.Generali.Frequenza)));
				fo.WriteLine(string.Format("{1}{0}{2}", listSep, Lab_Data.Text, pLangMan.DataString(pRefData.Generali.GetDateTime())));
				fo.WriteLine(string.Format("{1}{0}{2}", listSep, Lab_Ora.Text, pLangMan.OraString(pRefData.Generali.GetDateTime())));
				fo.WriteLine(BoxListaEventi.Text.ToUpper());
				fo.WriteLine(string.Format("{1}{0}{2}{0}{3}{0}{4}", listSep, Numero.Text, Data.Text, Ora.Text, Descrizione.Text));
				for (int i = 0; i < 100; i++)
				{
					RefEvent rif = pRefData.Eventi[i];
					if (rif == null || !rif.IsValid())
					{
						break;
					}
					string numStr = (i + 1).ToString();
					string dataStr = pLangMan.EventoDataString(rif.GetDateTime());
					string oraStr = pLangMan.EventoOraString(rif.GetDateTime());
					string descrStr = pLangMan.EventoDescrizioneString(rif.Type, rif.SubType);
					fo.WriteLine(string.Format("{1}{0}{2}{0}{3}{0}{4}", listSep, numStr, dataStr, oraStr, descrStr));
				}
			}
			catch (System.IO.IOException ioex)
			{
				System.Windows.Forms.MessageBox.Show(this, ioex.Message, pLangMan.CaptionWarning(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(this, ex.Message, pLangMan.CaptionWarning(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			finally
			{
				if (fo != null)
				{
					fo.Flush();
					fo.Close();
				}
			}
		}
		private void EsportaSuHTML(string fileName, DateTime now)
		{
			System.IO.StreamWriter fo = null;
			try
			{
				fo = new System.IO.StreamWriter(fileName);
				fo.WriteLine(string.Format("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//\"{0}>", pLangMan.GetActiveLanguage()));
				fo.WriteLine("<HTML>");
				fo.WriteLine("<HEAD>");

				fo.WriteLine(string.Format("<TITLE>{0}</TITLE>", pLangMan.TitoloReport()));
				fo.WriteLine("<meta name=\"copyright\" content=\"Copyright &copy; 2013 DRAVEVIO\">");

				fo.WriteLine("</HEAD>");
				fo.WriteLine("<BODY  style=\"font: normal 13px Verdana, Arial, Helvetica, sans-serif;\">");
				string imageFile = System.Windows.Forms.Application.StartupPath + "\\InsideLogo.gif";
				fo.WriteLine(string.Format("<p><img src=\"file:///{0}\" width=\"43\" height=\"17\" align=\"right\" border=\"0\"></p>", imageFile));
				fo.WriteLine(string.Format("<div align=\"left\" style=\"border-bottom:2px solid #CCCCCC; color:#CC3300;\"><h2 style=\"margin-left:20px;\">{0}</h2></div>", pLangMan.TitoloReport()));

				fo.WriteLine("<table border=\"0\" width=\"100%\" cellpadding=\"8\" >");
				fo.WriteLine("<tr><td>");
				fo.WriteLine(string.Format("<h3 style=\"margin-left:50px;\">{0} : {1}</h3>", pLangMan.DescDataoraReport().ToUpper(), pLangMan.DataString(pRefData.Generali.GetDateTime()) + " " + pLangMan.OraString(pRefData.Generali.GetDateTime())));
				fo.WriteLine(string.Format("</td></tr>"));
				fo.WriteLine("<tr><td>");

				//--- Dati strutturali
				fo.WriteLine(string.Format("<h3 style=\"margin-left:50px; color:#000099;\">{0}</h3>", BoxCfgParam.Text.ToUpper()));
				fo.WriteLine("<table border=\"0\" cellpadding=\"8\" cellspacing=\"2\" style=\"margin-left:50px;\" width=\"60%\">");
				fo.WriteLine(string.Format("<tr><td bgcolor=\"#E4E4E4\" nowrap width=\"30%\"><b>{0}</b></td>  <td bgcolor=\"#FFF4F0\" nowrap width=\"30%\">{1}</td></tr>", Lab_TipoModello.Text, pLangMan.ModelloString(pRefData.Generali.Modello)));
				fo.WriteLine(string.Format("<tr><td bgcolor=\"#E4E4E4\" nowrap width=\"30%\"><b>{0}</b></td>  <td bgcolor=\"#FFF4F0\" nowrap width=\"30%\">{1}</td></tr>", Lab_Terra.Text, pLangMan.TerraString(pRefData.Generali.Terra)));
				fo.WriteLine(string.Format("<tr><td bgcolor=\"#E4E4E4\" nowrap width=\"30%\"><b>{0}</b></td>  <td bgcolor=\"#FFF4F0\" nowrap width=\"30%\">{1}</td></tr>", Lab_CorrenteNominale.Text, pLangMan.CorrenteNominaleString(pRefData.Generali.CorrenteNominale)));
				fo.WriteLine(string.Format("<tr><td bgcolor=\"#E4E4E4\" nowrap width=\"30%\"><b>{0}</b></td>  <td bgcolor=\"#FFF4F0\" nowrap width=\"30%\">{1}</td></tr>", Lab_VerSWBase.Text, pLangMan.VerSWBaseString(pRefData.Generali.VerSWBase)));
				fo.WriteLine(string.Format("<tr><td bgcolor=\"#E4E4E4\" nowrap width=\"30%\"><b>{0}</b></td>  <td bgcolor=\"#FFF4F0\" nowrap width=\"30%\">{1}</td></tr>", Lab_VerSWComm.Text, pLangMan.VerSWCommString(pRefData.Generali.VerSWComm)));
				fo.WriteLine(string.Format("<tr><td bgcolor=\"#E4E4E4\" nowrap width=\"30%\"><b>{0}</b></td>  <td bgcolor=\"#FFF4F0\" nowrap width=\"30%\">{1}</td></tr>", Lab_Frequenza.Text, pLangMan.FrequenzaString(pRefData.Generali.Frequenza)));
				fo.WriteLine(string.Format("</table>"));
				fo.WriteLine(string.Format("</td></tr>"));
				fo.WriteLine("<tr><td>");

				//--- Dati eventi
				fo.WriteLine(string.Format("<h3 style=\"margin-left:50px; color:#000099;\">{0}</h3>", BoxListaEventi.Text.ToUpper()));
				fo.WriteLine("<table border=\"0\" cellpadding=\"8\" cellspacing=\"2\" style=\"margin-left:50px; text-align:center; border:1px solid #E4E4E4;\" width=\"60%\">");
				fo.WriteLine(string.Format("<tr bgcolor=\"#D2E9FF\"><th width=\"5%\">{0}</th><th width=\"10%\">{1}</th><th  width=\"20%\">{2}</th><th>{3}</th></tr>", Numero.Text, Data.Text, Ora.Text, Descrizione.Text));
				for (int i = 0; i < 100; i++)
				{
					RefEvent rif = pRefData.Eventi[i];
					if (rif == null || !rif.IsValid())
					{
						break;
					}
					string numStr = (i + 1).ToString();
					string dataStr = pLangMan.EventoDataString(rif.GetDateTime());
					string oraStr = pLangMan.EventoOraString(rif.GetDateTime());
					string descrStr = pLangMan.EventoDescrizioneString(rif.Type, rif.SubType);
					string htmlCol;
					if ((i & 1) != 0)
					{
						htmlCol = "<tr bgcolor=\"#FAFAFA\">";
					}
					else
					{
						htmlCol = "<tr>";
					}
					fo.WriteLine("{0}<td>{1}</td><td>{2}</td><td>{3}</td> <td>{4}</td></tr>", htmlCol, numStr, dataStr, oraStr, descrStr);
				}
				fo.WriteLine(string.Format("</table>"));
				fo.WriteLine(string.Format("</td></tr>"));
				fo.WriteLine("</table>");
				fo.WriteLine("</BODY>");
				fo.WriteLine("</HTML>");
				LastExportFileName = fileName;
			}
			catch (System.IO.IOException ioex)
			{
				System.Windows.Forms.MessageBox.Show(this, ioex.Message, pLangMan.CaptionWarning(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(this, ex.Message, pLangMan.CaptionWarning(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			finally
			{
				if (fo != null)
				{
					fo.Flush();
					fo.Close();
				}
			}
		}
		private void Stampa()
		{
			if (LastExportFileName != null)
			{
				try
				{
					ProcessoStampa.StartInfo.FileName = LastExportFileName;
					ProcessoStampa.StartInfo.Verb = "Open";
					ProcessoStampa.StartInfo.CreateNoWindow = true;
					ProcessoStampa.Start();
				}
				catch (System.ComponentModel.Win32Exception ww)
				{
					System.Windows.Forms.MessageBox.Show(this, ww.Message, pLangMan.CaptionWarning(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
			}
		}
		private void CancellaTutto()
		{
			if (pRefData.Valid_Prop)
			{
				string msg = pLangMan.MsgConfClearlData();
				string caption = pLangMan.CaptionDomanda();
				if (System.Windows.Forms.MessageBox.Show(this, msg, caption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
				{
					pRefData.Valid_Prop = false;
					pRefData.Error = 0;
					VisualizzaDati();
				}
			}
			AbilitaDisabilitaComandi();
		}
		private void LeggiDalDispositivo()
		{
			LastExportFileName = null;
			LetturaDatiForm loadForm = new LetturaDatiForm();
			loadForm.SetCommunication(mb);
			loadForm.SetLanguageManager(pLangMan);
			loadForm.SetDataBuffer(pRefData);
			loadForm.ShowDialog(this);
			VisualizzaDati();
			AbilitaDisabilitaComandi();
		}
		private void StampaMenu_Click(object sender, System.EventArgs e)
		{
			Stampa();
		}
		private void StampaTool_Click(object sender, System.EventArgs e)
		{
			Stampa();
		}
		private void EsciMenu_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private bool ConfEsci()
		{
			bool answer = false;
			string msg = pLangMan.MsgConfExit();
			string title = pLangMan.CaptionDomanda();
			if (System.Windows.Forms.MessageBox.Show(this, msg, title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
			{
				answer = true;
				ScriviSettings();
			}
			return answer;
		}

		private void ScriviSettings()
		{
			AppSettings.ActiveLang = pLangMan.GetActiveLanguage();
			AppSettings.ComPort = mb.ValComPort;
			AppSettings.Baud = mb.ValBaud;
			AppSettings.Parita = mb.ValParity;
			AppSettings.Nodo = mb.ValNodo;
			AppSettings.rts = mb.ValRts;
			AppSettings.cts = mb.ValCts;
			AppSettings.ScriviSettings();
		}
		private void VisualizzaGuida()
		{
			System.Windows.Forms.Help.ShowHelp(this, ".\\Help\\DataLogger_It.chm");
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				mb.IModbusInit();
				StatusCampoStato.Text = pLangMan.InfoDatiNonPresenti();
				StatusCampoCOM.Text = mb.StringComPort;
				AbilitaDisabilitaComandi();
			}
			catch (System.DllNotFoundException)
			{
				AskConfirmExit = false;
				string msg = pLangMan.MsgNoModbusDLL();
				string caption = pLangMan.NomeApplicazione();
				System.Windows.Forms.MessageBox.Show(this, msg, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				Close();
			}
		}
		private void LoadSettings()
		{
			AppSettings.LoadSettings();
			pLangMan.InitLanguageResources(AppSettings.ActiveLang);
			AppSettings.ComPort = SistemaComPort(AppSettings.ComPort);
			mb.IModbusConfigure(AppSettings);
		}
		private int SistemaComPort(int ComPort)
		{
			try
			{
				string[] SerialPortList = System.IO.Ports.SerialPort.GetPortNames();
				bool found = false;
				int minPort = 0;
				foreach (string Porta in SerialPortList)
				{
					int portNum = int.Parse(Porta.Substring(3));
					if (minPort == 0)
					{
						minPort = portNum;
					}
					if (portNum == ComPort)
					{
						found = true;
					}
				}
				if (minPort == 0)
				{
					string msg = pLangMan.MsgNoSerialPort();
					string caption = pLangMan.CaptionWarning();
					System.Windows.Forms.MessageBox.Show(this, msg, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					minPort = 1;
				}
				if (!found)
				{
					ComPort = minPort;
				}
			}
			catch (System.ComponentModel.Win32Exception)
			{
			}
			catch (System.FormatException)
			{
				// Under Mono the names are /dev/tty* paths: the configured port stays as it is.
			}
			return ComPort;
		}
		private void ComunicazioneToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ImpoComunicazione();
		}
		private void configurazioneToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string activeLangPrec = pLangMan.GetActiveLanguage();
			ConfigForm cfgForm = new ConfigForm();
			cfgForm.SetCommunication(mb);
			cfgForm.SetLanguageManager(pLangMan);
			if (cfgForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && string.Compare(pLangMan.GetActiveLanguage(), activeLangPrec, true) != 0)
			{
				ApplicaLanguage();
			}
		}

		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (AskConfirmExit)
			{
				if (!ConfEsci())
				{
					e.Cancel = true;
				}
			}
		}

		private void informazioniToolStripMenu_Click(object sender, EventArgs e)
		{
			AboutForm aboutForm = new AboutForm();
			aboutForm.ShowDialog(this);
		}

		private void guidaToolStripMenu_Click(object sender, EventArgs e)
		{
			VisualizzaGuida();
		}

		private void MainForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			VisualizzaGuida();
		}

		private void timerAggioraDataora_Tick(object sender, EventArgs e)
		{
			DateTime now = DateTime.Now;
			StatusCampoDataoraCorrente.Text = now.ToLongDateString() + " " + now.ToLongTimeString();
		}
		protected override System.Drawing.Point ScrollToControl(System.Windows.Forms.Control activeControl)
		{
			return new System.Drawing.Point(0, 0);
		}

		private void ComunicazioneTool_Click(object sender, EventArgs e)
		{
			ImpoComunicazione();
		}

		private void ImpoComunicazione()
		{
			CommunicationForm comForm = new CommunicationForm();
			comForm.SetCommunication(mb);
			comForm.SetLanguageManager(pLangMan);
			if (comForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				StatusCampoCOM.Text = mb.StringComPort;
			}
		}

		private void SetDatetimeMenu_Click(object sender, EventArgs e)
		{
			SetDatetimeForm setDtForm = new SetDatetimeForm();
			setDtForm.SetCommunication(mb);
			setDtForm.SetLanguageManager(pLangMan);
			setDtForm.ShowDialog(this);
		}
	}
}
