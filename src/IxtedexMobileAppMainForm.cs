/*
 * Hosts the single main window: a fixed bottom bar with store, user and version text and the home
 * and user buttons, plus a main panel where LoadUC swaps one screen at a time while keeping the
 * home screen alive. LoadUC applies the admin lock and the inventory locks, then RefreshUI
 * rebuilds the bar text and records the shown screen in CurrentUserControl. The DataLogic scan
 * handler reads that field to pass each cleaned barcode to the matching screen, and a 100 ms timer
 * reads it to drain inventory scan queues.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.Utils;
using Ixtedex.Mobile.App.Model.API;
using datalogic.pdc;
using datalogic.datacapture;
using Ixtedex.Mobile.App.Model.Entity;
using System.Threading;
using Ixtedex.Mobile.App;
using Ixtedex.Mobile.App.Model.Utils.Device;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Modules.Main;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Resources;
using Ixtedex.Mobile.App.Modules.Inventory;
using Ixtedex.Mobile.App.Modules.Scan;
using System.Reflection;
using Ixtedex.Mobile.App.Modules.Delivery;
using Ixtedex.Mobile.App.Modules.Admin;

namespace Ixtedex.Mobile.App
{
	public class IxtedexMobileAppMainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Created once in InitializeComponentCustom and never removed from mainPanel; LoadUC only
        /// hides it, and every refused navigation falls back to it.
        /// </summary>
        public UCHome ucHome;
        /// <summary>
        /// Set by RefreshUI to the screen just shown; the scan handler and the timer use its
        /// runtime type to decide where barcodes and queue work go.
        /// </summary>
        public System.Windows.Forms.UserControl CurrentUserControl;
        private System.Windows.Forms.Timer quickFormTimer;
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.PictureBox homeBtnPictureBox;

        /// <summary>
        /// Stays null unless InitDataLogicScanner finds a DataLogic device that is not the
        /// emulator, which is why Dispose checks it.
        /// </summary>
        private RFID myScanner;
        private System.Windows.Forms.Label storeLabel;
        private bool _timerOperationInProgress = false;
        public Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.PictureBox userBox;

        /// <summary>
        /// Set for the length of one Tick so that a nested Tick, such as one raised while the
        /// handler's work pumps messages, is skipped instead of draining the queue twice.
        /// </summary>
        private bool _quickTimerOperationInProgress = false;

        public IxtedexMobileAppMainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

             this.InitializeComponentCustom();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (myScanner != null)
                {
                    // The handler is detached and the scanner disabled so that no further reads
                    // are routed to this form once it is disposed.
                    myScanner.GoodReadEvent -= new ScannerEngine.LaserEventHandler(myScanner_GoodReadEvent);
                    myScanner.ScannerEnabled = false;
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IxtedexMobileAppMainForm));
            mainPanel = new System.Windows.Forms.Panel();
            bottomPanel = new System.Windows.Forms.Panel();
            homeBtnPictureBox = new System.Windows.Forms.PictureBox();
            storeLabel = new System.Windows.Forms.Label();
            inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(components);
            userBox = new System.Windows.Forms.PictureBox();
            bottomPanel.SuspendLayout();
            SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(mainPanel, "mainPanel");
            mainPanel.BackColor = System.Drawing.SystemColors.Control;
            mainPanel.Name = "mainPanel";
            // 
            // bottomPanel
            // 
            bottomPanel.BackColor = System.Drawing.SystemColors.Control;
            bottomPanel.Controls.Add(userBox);
            bottomPanel.Controls.Add(homeBtnPictureBox);
            bottomPanel.Controls.Add(storeLabel);
            resources.ApplyResources(bottomPanel, "bottomPanel");
            bottomPanel.Name = "bottomPanel";
            // 
            // homeBtnPictureBox
            // 
            resources.ApplyResources(homeBtnPictureBox, "homeBtnPictureBox");
            homeBtnPictureBox.Name = "homeBtnPictureBox";
            homeBtnPictureBox.Click += new System.EventHandler(homeBtnPictureBox_Click);
            // 
            // storeLabel
            // 
            resources.ApplyResources(storeLabel, "storeLabel");
            storeLabel.Name = "storeLabel";
            // 
            // userBox
            // 
            resources.ApplyResources(userBox, "userBox");
            userBox.Name = "userBox";
            userBox.Click += new System.EventHandler(userBox_Click);
            // 
            // IxtedexMobileAppMainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            BackColor = System.Drawing.SystemColors.Control;
            Controls.Add(bottomPanel);
            Controls.Add(mainPanel);
            MinimizeBox = false;
            Name = "IxtedexMobileAppMainForm";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            bottomPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        public void InitializeComponentCustom()
        {
            this.BackColor = Color.FromArgb(247, 250, 251);
            this.bottomPanel.BackColor = Color.FromArgb(247, 250, 251);

            this.MinimizeBox = false;

            //on initialise l'UC home qui est visible en permanence
            ucHome = new UCHome { Dock = DockStyle.Fill };
            // The home screen must be in mainPanel before any LoadUC call, since LoadUC hides it
            // rather than removing it.
            this.mainPanel.Controls.Add(ucHome);

            //si la configuration n'estpas correctement faites, on affiche l'ecran de parametrage
            if (!IxtedexMobileAppConfiguration.Instance.IsConfigurationOK)
            {
                // The configuration screen passes through FormLock inside LoadUC; if the password
                // is refused, the home screen is shown instead.
                LoadUC(new UCConfiguration());
            }
            else if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.BELNENOR)
            {
                // on ouvre l'utilisateur en mode obligatoire
                LoadUC(new UCUser());
            }
            else
            {
                RefreshUI(ucHome);
            }

            // The timer and the scanner start only after a first screen is chosen, so
            // CurrentUserControl is already set when the first tick or read arrives.
            InitTimer();

            InitDataLogicScanner();
        }

        private void RefreshUI(UserControl ucShown)
        {
            storeLabel.Text = IxtedexMobileAppConfiguration.Instance.CurrentStoreLabel;

            //on affiche le statut inventaire en cours
            if(IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress)
                storeLabel.Text += "\r\n" +IxtedexResources.InventoryInProgressTitle;

            if (IxtedexMobileAppConfiguration.Instance.CurrentUserId > 0)
            {
                User currentUser = UserDAO.Instance.GetByIxtedexId(IxtedexMobileAppConfiguration.Instance.CurrentUserId);
                if (currentUser != null)
                {
                    storeLabel.Text += "\r\n" + currentUser.Label;
                }
            }

            storeLabel.Text += " / " +  Assembly.GetExecutingAssembly().GetName().Version;

            //on rafraichie la home si on y revient
            if (ucShown.Equals(ucHome))
                ucHome.HandleBtn();

            //on reference le UC courant
            this.CurrentUserControl = ucShown;

            // The user button is visible only in the BELNENOR configuration, which is also the one
            // that opens UCUser at startup.
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.BELNENOR)
            {
                userBox.Visible = true;
            }
            else
            {
                userBox.Visible = false;
            }
        }

        /// <summary>
        /// The checks run in order: the admin lock for UCConfiguration, then the two inventory
        /// locks. Each refusal calls LoadUC with the home screen, which passes every check, so the
        /// recursion stops after one level.
        /// </summary>
        public void LoadUC(System.Windows.Forms.UserControl uc)
        {
            //si c est la page admin, demander code pinàn
            if (uc is UCConfiguration)
            {
                FormLock lockForm = new FormLock();
                DialogResult result = lockForm.ShowDialog();
                // Any result other than Yes counts as a refusal, including the cancel button and
                // the Wi-Fi button, which closes the form without setting a result.
                if (result != DialogResult.Yes)
                {
                    //on retourne sur la home si ouverture admin refusée
                    LoadUC(this.ucHome);
                    return;
                }
            }

            //si une inventaire est en cours, ouvrir uniquement la forme scan
            if (IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress)
            {
                UCInventory ucInventory = uc as UCInventory;
                // While an inventory runs, only home or a UCInventory whose ScanType is INVENTORY
                // may open; opening UCItemScan, for example, shows the warning and returns to
                // home.
                if (!(uc is UCHome) && (ucInventory == null || ucInventory.ScanType != ScanType.INVENTORY))
                {
                    MessageBox.Show(IxtedexResources.InventoryInProgressMsg, IxtedexResources.InventoryInProgressTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    LoadUC(this.ucHome);
                    return;
                }

            }
            if (IxtedexMobileAppConfiguration.Instance.IsInventoryInProgressOthers)
            {
                UCInventoryOther ucInventory = uc as UCInventoryOther;
                // The same rule applies to the other inventory mode: only home or a
                // UCInventoryOther with ScanType INVENTORY_OTHERS gets through.
                if (!(uc is UCHome) && (ucInventory == null || ucInventory.ScanType != ScanType.INVENTORY_OTHERS))
                {
                    MessageBox.Show(IxtedexResources.InventoryInProgressMsg, IxtedexResources.InventoryInProgressTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    LoadUC(this.ucHome);
                    return;
                }

            }

            //supprimer tout le contenu de mainpanel : on ne fait permanent que le panel du bas avec store, username et home
            foreach (Control control in mainPanel.Controls.Cast<Control>().ToArray())
            {
                //on ne retire pas la home 
                if (control != ucHome)
                {
                    // The loop runs over a copied array because removing items from Controls while
                    // enumerating it would break the enumerator. Every screen except home is
                    // disposed, so a screen instance cannot be reused once the user navigates
                    // away.
                    this.mainPanel.Controls.Remove(control);
                    control.Dispose();
                }
                else
                {
                    // Home is only hidden, so it keeps its state; when home is the target, it is
                    // shown again further down.
                    control.Hide();
                }
            }

            //on ajoute l'Ã©lÃ©ment cliquÃ© sur le formulaire
            uc.Parent = this;
            
            //on replace l'UC pour qu'il soit visible dans l'ecran du home
            uc.Dock = DockStyle.Fill;
            uc.Parent = this;

            //dans les cas de la create user avec numÃ©ro identiquez => home Ã  nouveau visible du coup on l'ajoute pas
            if (!this.mainPanel.Controls.Contains(uc))
            {
                // Adding the control to mainPanel makes mainPanel its parent; the Contains check
                // keeps the same control from being added twice.
                this.mainPanel.Controls.Add(uc);
            }
            uc.Show();

            //on refresh l'ui pour gÃ©rer les boutons...
            RefreshUI(uc);
        }

        private void homeBtnPictureBox_Click(object sender, EventArgs e)
        {
            LoadUC(this.ucHome);
        }

        private void InitDataLogicScanner()
        {
            // Scanning is set up only on a DataLogic device outside the emulator; on other devices
            // no reads ever reach myScanner_GoodReadEvent.
            if (!IxtedexDeviceInfo.IsEmulator() && IxtedexDeviceInfo.IsDataLogic())
            {
                myScanner = new RFID();
                //Register a good read event handler
                myScanner.GoodReadEvent += new ScannerEngine.LaserEventHandler(myScanner_GoodReadEvent);
                myScanner.ScannerEnabled = true;
                myScanner.DLScanner.scanEnable();
            }
        }

        /// <summary>
        /// Each read is normalised, then handed to the SetScan of whichever listed screen is
        /// current; any other screen, including home, ignores the read.
        /// </summary>
        private void myScanner_GoodReadEvent(ScannerEngine sender)
        {
            string barcode = sender.BarcodeDataAsText;

                barcode = barcode.Replace("\r\n", "");
                barcode = barcode.Replace("\n", "");
            // Every ">" is replaced with "0" wherever it appears, so ">0123" becomes "00123".
            barcode = barcode.Replace(">", "0");

            //on enleve le caractÃ¨re > qui peut s'insere dans les codes barres GS1
            if (barcode.StartsWith(">"))
            {
                barcode = barcode.Remove(0, 1).Insert(0, "0");
            }
            
            if (CurrentUserControl is UCInventory)
            {
                UCInventory uc = CurrentUserControl as UCInventory;
                uc.SetScan(barcode);
            }
            else if (CurrentUserControl is UCInventoryOther)
            {
                UCInventoryOther uc = CurrentUserControl as UCInventoryOther;
                uc.SetScan(barcode);
            }
            else if (CurrentUserControl is UCStockMvtIxtedexGUN)
            {
                UCStockMvtIxtedexGUN uc = CurrentUserControl as UCStockMvtIxtedexGUN;
                uc.SetScan(barcode);
            }
            else if (CurrentUserControl is UCStockMvtIxtedexGUNProductList)
            {
                UCStockMvtIxtedexGUNProductList uc = CurrentUserControl as UCStockMvtIxtedexGUNProductList;
                uc.SetScan(barcode);
            }
            else if (CurrentUserControl is UCItemScan)
            {
                UCItemScan uc = CurrentUserControl as UCItemScan;
                uc.SetScan(barcode);
            }
            else if (CurrentUserControl is UCVoucherPrepare)
            {
                UCVoucherPrepare uc = CurrentUserControl as UCVoucherPrepare;
                uc.SetScan(barcode);
            }
            else if (CurrentUserControl is UCVouchersStore)
            {
                UCVouchersStore uc = CurrentUserControl as UCVouchersStore;
                uc.SetScan(barcode);
            }
            else if (CurrentUserControl is UCInventoryFull)
            {
                UCInventoryFull uc = CurrentUserControl as UCInventoryFull;
                uc.SetScan(barcode);
            }
        }

        public void InitTimer()
        {
            // A Forms timer raises Tick on the UI thread, so the queue handling runs on the same
            // thread as the screens it updates.
            quickFormTimer = new System.Windows.Forms.Timer();
            quickFormTimer.Tick += new EventHandler(quickFormTimer_Tick);
            quickFormTimer.Interval = 100; //ne pas optimiser le delay sinon on a des soucis parfois avec les updates input
            quickFormTimer.Enabled = true;
        }

        private void quickFormTimer_Tick(object sender, EventArgs e)
        {
            if (_quickTimerOperationInProgress == false)
            {
                _quickTimerOperationInProgress = true;
                try
                {
                    // Only the two inventory screens have their scan queues drained here; on any
                    // other screen each tick does nothing.
                    if (CurrentUserControl is UCInventory)
                    {
                        UCInventory uc = CurrentUserControl as UCInventory;
                        uc.TimerHandleQueueScan();
                    }
                    if (CurrentUserControl is UCInventoryOther)
                    {
                        UCInventoryOther uc = CurrentUserControl as UCInventoryOther;
                        uc.TimerHandleQueueScan();
                    }
                }
                finally
                {
                    // The flag is reset in finally so that an exception from a queue handler does
                    // not cause every later tick to be skipped.
                    _quickTimerOperationInProgress = false;
                }
            }
        }

        private void userBox_Click(object sender, EventArgs e)
        {
            this.LoadUC(new UCUser());
        }



    }
}
