/*
 * Lets the user pick the interface language from two entries whose captions come from pLang. Load
 * selects entry 0 when the active language is "it", compared ignoring case, and entry 1 for any
 * other. OK maps the index back to "it" or "en". SetLanguageManager must be called before the
 * dialog is shown.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace DataLoggerREF601R2
{
    public partial class ConfigForm : Form
    {
        // Riferimento all'oggetto di Comunicazione
        private ModbusInterface pComm;
        // Riferimento al gestore delle risorse di Lingua
        private LangManager pLang;

        /// <summary>
        /// Costruttore
        /// </summary>
        public ConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set Communication object
        /// </summary>
        /// <param name="p"></param>
        public void SetCommunication(ModbusInterface p)
        {
            pComm = p;
        }

        /// <summary>
        /// Set Language Manager
        /// </summary>
        /// <param name="p"></param>
        public void SetLanguageManager(LangManager p)
        {
            pLang = p;
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            // The order of these two adds fixes index 0 as Italian and index 1 as English, which
            // both Load and OK rely on.
            m_SelLingua.Items.Add (pLang.LinguaItalianoString());
            m_SelLingua.Items.Add(pLang.LinguaIngleseString());
            if (String.Compare(pLang.GetActiveLanguage(), "it", true) == 0)
            {
                m_SelLingua.SelectedIndex = 0;
            }
            else
            {
                m_SelLingua.SelectedIndex = 1;
            }
        }

        private void mb_ok_Click(object sender, EventArgs e)
        {
            string lingua;
            if (this.m_SelLingua.SelectedIndex == 0)
            {
                lingua = "it";
            }
            else
            {
                lingua = "en";
            }

            // Resources are reloaded only when the choice differs from the active language, so
            // pressing OK with no change does nothing.
            if (String.Compare(pLang.GetActiveLanguage(), lingua, true) != 0)
            {
                pLang.InitLanguageResources(lingua);
            }
        }
    }

}
