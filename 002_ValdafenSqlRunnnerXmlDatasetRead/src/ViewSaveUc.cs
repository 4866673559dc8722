/*
 * Provides a layout picker: a combo box of layout names with save, delete and apply buttons that
 * raise OnSave, OnDelete and OnActivate for the host to carry out. Every action returns at once on
 * empty combo text. After a handled action, the group box title shows what happened until the
 * timer, set to 5000 ms, restores it.
 */
using System;
using System.Windows.Forms;

namespace Valdafen.SqlRunnner.XmlDatasetReader
{
    public partial class ViewSaveUc : UserControl
    {
        const string Titel = "Layout";

        public delegate void BtnClick();

        public ViewSaveUc()
        {
            InitializeComponent();
        }
        public ComboBox.ObjectCollection Items
        {
            get { return opscb.Items; }
        }
        /// <summary>
        /// Setting a non-empty name raises OnActivate at once, without the status title; an empty
        /// value just clears the text.
        /// </summary>
        public string Valgt
        {
            get { return opscb.Text; }
            set
            {
                opscb.Text = value;
                if (opscb.Text.Length > 0)
                {
                    if (OnActivate != null) OnActivate();
                }
            }
        }

        public event BtnClick OnSave;
        public event BtnClick OnDelete;
        public event BtnClick OnActivate;
        /// <summary>
        /// For example, Start("gemt") sets the title to "Layout gemt..."; Timer1Tick calls Stop,
        /// which disables the timer, so the title is reset after a single tick.
        /// </summary>
        private void Start( string akttypestr)
        {
            layoutgb.Text = string.Format("{0} {1}...", Titel, akttypestr);
            timer1.Enabled = true;// Laver status off
        }
        private void Stop()
        {
            timer1.Enabled = false;
            layoutgb.Text = Titel;
        }
        #region Events
        private void SavebtnClick(object sender, EventArgs e)
        {
            if (opscb.Text.Length <= 0) return;
            if (OnSave != null)
            {
                OnSave();
                Start("gemt");
            }
        }
        private void DeletebtnClick(object sender, EventArgs e)
        {
            if (opscb.Text.Length <= 0) return;
            // Deletion needs confirmation; the text is cleared only when OnDelete has a
            // subscriber, so the deleted name cannot be applied again.
            if (MessageBox.Show(string.Format("Skal layout '{0}' slettes ?", opscb.Text),
                        "Slet", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                if (OnDelete != null)
                    { OnDelete(); opscb.Text = ""; Start("slettet"); }
            }
        }
        private void ChoosebtnClick(object sender, EventArgs e)
        {
            if (opscb.Text.Length <= 0) return;
            if (OnActivate != null)
            {
                OnActivate();
                Start("påtrykt");
            }
        }
        /// <summary>
        /// Return in the combo box behaves like the apply button.
        /// </summary>
        private void OpscbKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ChoosebtnClick(sender, e);
            }
        }
        private void Timer1Tick(object sender, EventArgs e)
        {
            Stop();
        }
        #endregion
    }
}
