/*
 * Connects Excel text-cleanup commands to the host add-in: it builds their ribbon controls, reacts
 * to add-in lifecycle events and routes clicks. Startup-complete creates the DataManager, the
 * registry settings and a window hook whose WorkbookClose event is handled here. Most buttons
 * record a ProcessAction in inRibbon, pass launch checks and open DataManagerPane on that tab.
 * Trim-space and change-case menu items instead run one operation on the selection through
 * DataManager, with backup, a progress dialog and a result message. Backup checkbox flags are
 * stored through adxRegistry and copied onto an open pane. Ribbon controls come from
 * GetRibbonGroup or GetRibbonBox, and each builds only once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using AddinExpress.MSO;
using AddinExpress.MSO.Localization;
using AddinExpress.XL;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.Controllers;
using AddinExpress.AddIns.XL;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Templates;
using AddinExpress.AddIns.Templates.Localization;
using Excel = Microsoft.Office.Interop.Excel;
using AE = AddinExpress.NativeMethods;
using AddIns.Templates.Statistic;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// Instance methods depend on module being set by the constructor. dataManager is null until
    /// AddinStartupComplete has run, and stays null when startup returns early on an unsupported
    /// Excel version. The direct-run handlers test for that case. The pane path reaches DataManager
    /// only through the pane itself.
    /// </summary>
    internal class AddinManager : IModule
    {
        /// <summary>
        /// Cached Excel application, filled lazily from module.HostApplication by
        /// onHookWorkbookClose, isAllowStart and doClick. The startup-complete handler declares a
        /// local of the same name, so this field stays null until one of those three methods runs.
        /// The direct-run handlers read Selection from it after isAllowStart has filled it.
        /// </summary>
        private Excel._Application xlApp = null;
        /// <summary>
        /// Host add-in module taken from mainModule.Instance in the constructor. It supplies
        /// HostApplication, the component container passed to every ribbon control built below,
        /// SendMessage for the workbook-close notice, and the native window handle used when
        /// choosing the tab caption.
        /// </summary>
        private ADXAddinModule module = null;
        /// <summary>
        /// Excel application events object handed over by the main module in the constructor.
        /// </summary>
        public ADXExcelAppEvents events;

        /// <summary>
        /// Because this getter returns the literal false, every "if (!IsCollection)" branch below
        /// runs. checkActivate also passes false to AdxThreadInfoCheck.
        /// </summary>
        internal static bool IsCollection { get { return false; } } // don't change

        internal static bool IsBusinessVersion { get { return false; } }

        /// <summary>
        /// This returns false, so EnableWorkbookAutoBackup is false as well. When a backup box is
        /// checked, the click handlers therefore choose AvailBackup and not a stored backup action.
        /// </summary>
        internal static bool IsAutoBackupEnabled { get { return false; } }

        /// <summary>
        /// The &amp;&amp; short-circuits, so AutoBackup.Settings.Enabled is read only when
        /// IsAutoBackupEnabled is true. Both direct-run handlers use this value to decide between
        /// the per-command backup action from adxRegistry and AvailBackup.
        /// </summary>
        internal static bool EnableWorkbookAutoBackup
        {
            get
            {
                return
                    AddinManager.IsAutoBackupEnabled &&
                    AutoBackup.Settings.Enabled;
            }
        }
        #region Singleton

        /// <summary>
        /// Holds the most recently constructed AddinManager. Getinstance returns it, so it is null
        /// until the constructor has run, and a second construction would replace it.
        /// </summary>
        private static AddinManager instance;

        /// <summary>
        /// Created lazily on the first read with the product name, this assembly's version string,
        /// the IsCollection flag and true. Later reads return the same Logger object.
        /// </summary>
        public static Logger Logger
        {
            get
            {
                if (AddinManager.logger == null)
                {
                    AddinManager.logger =
                        new Logger(Localization.strings.ProductName,
                            typeof(AddinManager).Assembly.GetName().Version.ToString(),
                            AddinManager.IsCollection, true);
                }
                return AddinManager.logger;
            }
        }
        private static Logger logger;

        /// <summary>
        /// Returns the instance stored by the constructor. GetRibbonTab calls this to reach the
        /// module's native window handle, so ribbon building has to happen after construction.
        /// </summary>
        internal static AddinManager Getinstance()
        {
            return instance;
        }

        /// <summary>
        /// Computed on each read, not cached. It asks adxRegSettings for the same options registry
        /// key that the constructor passes to DisplayModeParameters.
        /// </summary>
        public static string OptionsKey
        {
            get
            {
                return adxRegSettings.GetOptionsRegistryKey(
                    Localization.strings.ProductName, string.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Sets up shared state in a fixed order. First come the display-mode parameters from the
        /// options key, then the add-in culture on the three resource sets so that later string
        /// lookups use it. Next, EnableButtonsManager is initialised with the main module before
        /// this module is added to it. Then the static instance is published, and last the four
        /// lifecycle handlers are attached. The host fires those handlers later.
        /// </summary>
        internal AddinManager(IMainModule mainModule)
        {
            string optionsKey = adxRegSettings.GetOptionsRegistryKey(
                Localization.strings.ProductName, string.Empty);

            // DisplayModeParameters.Instance is a static slot shared with the thread-info checks
            // below. Constructing another AddinManager would replace it.
            DisplayModeParameters.Instance = new DisplayModeParameters(optionsKey);

            // All three resource sets get the same culture, so captions, message texts and product
            // strings resolve in one language.
            Localization.strings.Culture = adxAddinUtils.AddinCulture;
            Localization.messages.Culture = adxAddinUtils.AddinCulture;
            Localization.ui.Culture = adxAddinUtils.AddinCulture;
            
            EnableButtonsManager.InitializeManager(mainModule);
            EnableButtonsManager.Add(this);

            instance = this;

            events = mainModule.GetEvents();
            module = mainModule.Instance;
            // Each handler is attached once per constructed instance. Initialize prepares the
            // Excel utilities, startup-complete builds the DataManager and the hook,
            // begin-shutdown removes the hook, and finalize disposes the task panes.
            module.AddinInitialize += new ADXEvents_EventHandler(onModule_AddinInitialize);
            module.AddinFinalize += new ADXEvents_EventHandler(module_AddinFinilize);
            module.AddinStartupComplete += new ADXEvents_EventHandler(onModule_AddinStartupComplete);
            module.AddinBeginShutdown += new ADXEvents_EventHandler(onModule_AddinBeginShutdown);
        }

        /// <summary>
        /// Undoes the hook setup done at startup-complete. The handler is detached before Dispose
        /// so the disposed hook no longer references this object. The field is then nulled, so the
        /// null test at startup-complete would build a fresh hook if startup ran again.
        /// </summary>
        private void onModule_AddinBeginShutdown(object sender, EventArgs e)
        {
            if (this.messageHook != null)
            {
                this.messageHook.WorkbookClose -= this.onHookWorkbookClose;
                this.messageHook.Dispose();
                this.messageHook = null;
            }
        }

        /// <summary>
        /// Runs before startup-complete. It initialises adxExcelUtils with the host Excel
        /// application; later code reads appVersion and excelApp from it. It then switches this
        /// thread's culture to Excel's, so number and date formatting and parsing on the add-in
        /// thread follow Excel's settings.
        /// </summary>
        private void onModule_AddinInitialize(object sender, EventArgs e)
        {
            if (!IsCollection)
            {
                adxExcelUtils.Initialize(module.HostApplication as Excel._Application, module);
                Thread.CurrentThread.CurrentCulture = adxExcelUtils.Application.excelCulture;
            }
        }

        /// <summary>
        /// Disposes the task pane manager that startup-complete initialised. Since IsCollection is
        /// false, this runs on every finalize.
        /// </summary>
        private void module_AddinFinilize(object sender, EventArgs e)
        {
            if (!IsCollection)
            {
                XlTaskPanesManager.Dispose();
            }
        }

        /// <summary>
        /// Icon and title both follow inRibbon, the action recorded by the last
        /// onRibbonButton_Click. The direct trim and change-case handlers do not update inRibbon,
        /// so messages shown through these helpers reflect the last pane command.
        /// </summary>
        private Icon getCurrentIcon()
        {
            return Common.GetCurrentIcon(inRibbon);
        }

        private string getCurrentTitle()
        {
            return Common.GetMessageTitle(inRibbon);
        }

        /// <summary>
        /// Prepares what the click handlers need: task panes first, then, for a recognised Excel
        /// version, the workbook-close hook, then the DataManager and the adxRegistry settings that
        /// seed the two backup checkboxes. An unrecognised version while the user controls Excel
        /// shows a warning and returns before any of the later steps. dataManager and reg then stay
        /// null.
        /// </summary>
        private void onModule_AddinStartupComplete(object sender, EventArgs e)
        {
            // This local shadows the xlApp field. The field is not assigned here, so the lazy
            // fills elsewhere still run on first use.
            Excel._Application xlApp = module.HostApplication as Excel._Application;

            if (!IsCollection)
            {
                XlTaskPanesManager.Initialize();
            }

            if (!IsCollection)
            {
                // The version warning is shown only when the user controls Excel. When Excel runs
                // under automation (UserControl false), the check is skipped and setup continues
                // with whatever version adxExcelUtils reported.
                if (xlApp != null && xlApp.UserControl &&
                    adxExcelUtils.Application.appVersion == ExcelVersion.exNone)
                {
                    // The warning text includes this assembly's version, formatted with the
                    // current title.
                    string s_version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    Messages.ShowWarning(getCurrentIcon(),
                        string.Format(Templates.Localization.messages.NotSupportVersionFormat, getCurrentTitle(), s_version),
                        getCurrentTitle());
                    return;
                }


                // The null test keeps a single hook even if startup-complete runs more than once.
                // The constructor argument is true when the numeric value of appVersion is above
                // 14.
                if ((this.messageHook == null))
                {
                    this.messageHook = new AE.ExcelCallWndProcHook((int)adxExcelUtils.Application.appVersion > 14);
                    this.messageHook.WorkbookClose += onHookWorkbookClose;
                }
            }
            // DataManager wraps the host application. The direct-run handlers call it for the
            // pre-run check, backup, DoRun, counts, warnings and release.
            this.dataManager = new DataManager(xlApp);

            // A fresh settings object is read here. Each backup checkbox is static and may not
            // exist, so each one is seeded from its stored flag only when it is non-null.
            this.reg = new adxRegistry();
            if (ribbonTrimSpaceCheckBackup != null)
                ribbonTrimSpaceCheckBackup.Pressed = reg.TrimSpacesBackupChecked;
            if (ribbonChangeCaseCheckBackup != null)
                ribbonChangeCaseCheckBackup.Pressed = reg.ChangeCaseBackupChecked;
        }

        /// <summary>
        /// Hook callback for a workbook close. When Workbooks.Count reads 0, it sends
        /// WM_HIDEALLFORMS to the module. The Workbooks COM object is released after the count so
        /// no extra reference to it is kept.
        /// </summary>
        private void onHookWorkbookClose(object sender)
        {
            // Nothing happens until adxExcelUtils has an Excel application, that is, after
            // AddinInitialize.
            if (adxExcelUtils.Application.excelApp != null)
            {
                // The field may still be null because startup-complete used a local. It is filled
                // from the module on first use, and the method stops if the host is not an Excel
                // application.
                if (this.xlApp == null)
                    this.xlApp = module.HostApplication as Excel._Application;
                if (this.xlApp == null)
                    return;
                Excel.Workbooks xlBooks = this.xlApp.Workbooks;
                if (xlBooks != null)
                {
                    if (xlBooks.Count == 0)
                    {
                        this.module.SendMessage(WM_HIDEALLFORMS);
                    }
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(xlBooks);
                }
            }
        }

        /// <summary>
        /// Entry point for every button that opens the task pane. It maps control.Id to a
        /// ProcessAction and stores it in inRibbon, which later selects the icon, title, pane tab
        /// and analytics bucket. It then runs doClick. Any exception is caught and only written to
        /// Trace, so a failing click shows the user no error.
        /// </summary>
        private void onRibbonButton_Click(object sender, IRibbonControl control, bool pressed)
        {
            inRibbon = getProcessActionFromRibbonControlId(control.Id);
            Trace.WriteLine("@@@ inRibbon");
            try
            {
                doClick();
            }
            catch (Exception e)
            {
                Trace.WriteLine("@@@ onRibbonButton_Click err: " + e.Message);
            }
        }
        /// <summary>
        /// Title used by isAllowStart for its messages in both trim and change-case runs. It is
        /// also the pane caption that the change-case checkbox handler looks for.
        /// </summary>
        private string TabName { get { return Localization.ui.ChangeCaseTabName; } }

        /// <summary>
        /// Trim-space backup checkbox. It stores the new state through a fresh adxRegistry, which
        /// replaces reg. Only when the last pane action is TrimSpaces does it copy the state onto
        /// any open DataManagerPane titled with the trim-spaces tab name. The walk goes from the
        /// pane to its DataManagerControl children, then to the active tab, which must be a
        /// TrimSpaces panel, and then to that tab's direct child controls.
        /// </summary>
        private void onRibbonTrimSpaceCheckBackup_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            this.reg = new adxRegistry();
            this.reg.TrimSpacesBackupChecked = pressed;
            // pressed becomes a CheckState and is compared back with Checked below, so the
            // checkbox ends up Checked exactly when pressed is true.
            CheckState checkState = pressed ? CheckState.Checked : CheckState.Unchecked;
            if (inRibbon == ProcessAction.TrimSpaces)
            {
                // TaskPaneInstances can be null before any pane has been created. In that case
                // only the stored flag changes.
                if (TaskPaneItem.TaskPaneInstances != null)
                {
                    foreach (ADXExcelTaskPane ti in TaskPaneItem.TaskPaneInstances)
                    {
                        if (ti is DataManagerPane &&
                            ti.Text == Localization.ui.TrimSpacesTabName)
                        {
                            foreach (Control paneControl in ti.Controls)
                            {
                                if (paneControl is DataManagerControl)
                                {
                                    // ActiveTab may be null while the control shows no tab. Only a
                                    // TrimSpaces panel is searched, so a pane showing another tab
                                    // is left alone.
                                    TabPanel currentTab = (paneControl as DataManagerControl).ActiveTab;
                                    if (currentTab != null)
                                    {
                                        if (currentTab is TrimSpaces)
                                        {
                                            foreach (Control tabControl in currentTab.Controls)
                                            {
                                                // Only a CheckBoxBackup whose Tag converts to 100 is
                                                // updated. A null Tag converts to 0 and is skipped,
                                                // so other backup checkboxes on the same tab keep
                                                // their state.
                                                if ((tabControl is CheckBoxBackup) &&
                                                    (Convert.ToInt16((tabControl as CheckBoxBackup).Tag) == 100)
                                                    )
                                                {
                                                    (tabControl as CheckBoxBackup).Checked = (checkState == CheckState.Checked);
                                                }
                                            }
                                        }
                                    }

                                }
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same flow as the trim-space checkbox, but for change case: the ChangeCaseBackupChecked
        /// flag, the pane caption TabName and the ChangeCasePanel tab. The trim version filters on
        /// a Tag; this one does not, so every CheckBoxBackup directly on that tab is set.
        /// </summary>
        private void onRibbonButtonChangeCaseBackup_Click(object sender, IRibbonControl control, bool pressed)
        {
            this.reg = new adxRegistry();
            this.reg.ChangeCaseBackupChecked = pressed;
            CheckState checkState = pressed ? CheckState.Checked : CheckState.Unchecked;
            // The pane is touched only when the last pane action was ChangeCase. Otherwise only
            // the stored flag changes.
            if (inRibbon == ProcessAction.ChangeCase)
            {
                if (TaskPaneItem.TaskPaneInstances != null)
                {
                    foreach (ADXExcelTaskPane ti in TaskPaneItem.TaskPaneInstances)
                    {
                        if (ti is DataManagerPane &&
                            ti.Text == TabName)
                        {
                            foreach (Control paneControl in ti.Controls)
                            {
                                if (paneControl is DataManagerControl)
                                {
                                    TabPanel currentTab = (paneControl as DataManagerControl).ActiveTab;
                                    if (currentTab != null)
                                    {
                                        if (currentTab is ChangeCasePanel)
                                        {
                                            foreach (Control tabControl in currentTab.Controls)
                                            {
                                                if (tabControl is CheckBoxBackup)
                                                {
                                                    (tabControl as CheckBoxBackup).Checked = (checkState == CheckState.Checked);
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs one change-case conversion on the current selection without opening the pane. The
        /// steps are: launch checks, the selection address, the DataManager pre-run check, backup,
        /// the single operation chosen by control.Id, the run, removal of an unused backup,
        /// analytics, a result message, and a reset of DataManager state. ScreenUpdating is off
        /// during backup and run, and a finally restores it even if either step throws.
        /// </summary>
        private void onRibbonButtonChangeCaseVariant_Click(object sender, IRibbonControl control, bool pressed)
        {
            // isAllowStart runs the start, user-control, version, protection, launch-condition and
            // activation checks. The false argument is forwarded as showBuyNowWithDelay to the
            // start-add-in thread-info check.
            if (!isAllowStart(false))
                return;
            // dataManager is null when startup-complete has not run or returned early. The command
            // stops here with a warning, before any Excel object is touched.
            if (this.dataManager == null)
            {
                Messages.ShowWarning(AddinImages.change_case_all_16_64, Templates.Localization.messages.IsRunAutomation, Localization.ui.ChangeCaseMessagesTitle);
                return;
            }

            Excel.Range source = null;
            string srcAddress = string.Empty;
            try
            {
                // Selection is null as a Range when something other than cells is selected, such
                // as a shape. The method then returns without a message and without the final
                // reset; the finally below still runs.
                source = this.xlApp.Selection as Excel.Range;
                if (source == null)
                {
                    return;
                }

                // An error while reading the address is swallowed by the empty catch, which leaves
                // srcAddress empty. The pre-run check below then receives an empty address.
                srcAddress = adxRangeUtils.GetLocalAddress(source, true);
            }
            catch (Exception)
            {

            }
            finally
            {
                // The Range COM object is released on every way out of the try, including the
                // early return and a caught exception.
                if (source != null)
                {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(source);
                }
                source = null;
            }
            // The address is wrapped in a SelectRangeControllerItem so CheckConditionBeforeRun can
            // validate it. It reports problems under the same title and icon as the rest of this
            // command.
            SelectRangeControllerItem scr = new SelectRangeControllerItem();
            scr.SetAddress(srcAddress, true, false, false);
            if (dataManager.CheckConditionBeforeRun(scr, Localization.ui.ChangeCaseMessagesTitle, AddinImages.change_case_all_16_64))
            {
                // Defaults to true so that the finally turns screen updating back on if reading
                // ScreenUpdating itself throws.
                bool oldScreenUpdating = true;
                try
                {
                    oldScreenUpdating = this.dataManager.ExcelApp.ScreenUpdating;
                    this.dataManager.ExcelApp.ScreenUpdating = false;

                    // chBackupChecked starts from the stored flag and is passed by ref, so
                    // BackupWorksheetCall can change it. The finally below writes the result back.
                    bool chBackupChecked = this.reg.ChangeCaseBackupChecked;
                    // Action choice: with the backup unchecked it is AutoBackupManually. With the
                    // backup checked it is ChangeCaseBackupAction when workbook auto-backup is
                    // enabled, otherwise AvailBackup. Since EnableWorkbookAutoBackup is false
                    // here, a checked box yields AvailBackup.
                    AutoBackupActions autoBackupAction = AutoBackupActions.AutoBackupManually;
                    if (this.reg.ChangeCaseBackupChecked)
                    {
                        autoBackupAction =
                            AddinManager.EnableWorkbookAutoBackup ? this.reg.ChangeCaseBackupAction : AutoBackupActions.AvailBackup;
                    }
                    try
                    {
                        // A false result stops the command. DataManager state and the backup sheet
                        // name are reset before returning, and the outer finally still restores
                        // ScreenUpdating.
                        if (!this.dataManager.BackupWorksheetCall(ProcessAction.ChangeCase, autoBackupAction, ref chBackupChecked))
                        {
                            this.dataManager.Release();
                            this.dataManager.BackupSheetName = string.Empty;
                            return;
                        }
                    }
                    finally
                    {
                        // The possibly changed flag is saved even when BackupWorksheetCall returns
                        // false or throws, so the next run and the ribbon seeding start from the
                        // latest value.
                        reg.ChangeCaseBackupChecked = chBackupChecked;
                    }
                    List<DataManagerOperation> operations = new List<DataManagerOperation>();
                    // All four variant buttons share this handler and are told apart by Id.
                    // Sentence case maps to CellCapital and proper case to WordCapital. An Id not
                    // listed leaves the list empty, and the run then has no operation.
                    switch (control.Id)
                    {
                        case ("TabIxnenexData_GroupText_ButtonChangeCase_SentenceCase"):
                            operations.Add(new ChangeCase(this.dataManager, ChangeCase.CaseType.CellCapital));
                            break;
                        case ("TabIxnenexData_GroupText_ButtonChangeCase_ProperCase"):
                            operations.Add(new ChangeCase(this.dataManager, ChangeCase.CaseType.WordCapital));
                            break;
                        case ("TabIxnenexData_GroupText_ButtonChangeCase_LowerCase"):
                            operations.Add(new ChangeCase(this.dataManager, ChangeCase.CaseType.Lower));
                            break;
                        case ("TabIxnenexData_GroupText_ButtonChangeCase_UpperCase"):
                            operations.Add(new ChangeCase(this.dataManager, ChangeCase.CaseType.Upper));
                            break;
                    }
                    // The list reaches doProcess as the progress argument's data object. The flag
                    // is true only above 500 source cells: 501 cells gives true, exactly 500 gives
                    // false.
                    ProgressForm.DialogExecuteThread(doProcess, (this.dataManager.SourceCellsCount > 500), operations, Localization.ui.ChangeCaseMessagesTitle);
                    // When no cell changed, the backup made above is not needed, so
                    // TryDeleteBackup is asked to remove it before the message is shown.
                    if (this.dataManager.ChangedCellsCount == 0)
                    {
                        this.dataManager.TryDeleteBackup();
                    }
                    // Counted as a change-case launch only when the run got past the backup step.
                    // A declined backup returned earlier and is not counted.
                    Statistic.Increase(Addin.ChangeCase, IncreaseType.Launch);
                }
                finally
                {
                    this.dataManager.ExcelApp.ScreenUpdating = oldScreenUpdating;
                }

                // Any DataManager warning is appended after a blank line. An empty Warning adds
                // nothing.
                string warningMessage = this.dataManager.Warning != string.Empty ? "\n\n" + this.dataManager.Warning : string.Empty;
                // The format receives a count, a plural suffix and a verb. For 1 changed cell
                // these are 1, an empty suffix and ProcessedHas. For 3 cells they are 3, ProcessS
                // and ProcessedHave. With no change, the literal "No" is used with the plural
                // suffix and verb.
                if (this.dataManager.ChangedCellsCount > 0)
                {
                    Messages.ShowInformation(AddinImages.change_case_all_16_64,
                        string.Format(Localization.messages.CellsWereProcessedFormat, this.dataManager.ChangedCellsCount, this.dataManager.ChangedCellsCount == 1 ? "" : Localization.messages.ProcessS, this.dataManager.ChangedCellsCount == 1 ? Localization.messages.ProcessedHas : Localization.messages.ProcessedHave) + warningMessage,
                        Localization.ui.ChangeCaseMessagesTitle);
                }
                else
                {
                    Messages.ShowInformation(AddinImages.change_case_all_16_64,
                        string.Format(Localization.messages.CellsWereProcessedFormat, "No", Localization.messages.ProcessS, Localization.messages.ProcessedHave) + warningMessage,
                        Localization.ui.ChangeCaseMessagesTitle);
                }
                // After the result message, the thread-info check runs in ShowAtWorkbookClose mode
                // with the shared DisplayModeParameters, still inside the successful-check branch.
                var info = new AdxThreadInfoCheck(true);
                info.Execute(Consts.GetThreadInfoProperties(),
                    AdxThreadInfoCheck.DialogueMode.ShowAtWorkbookClose,
                    DisplayModeParameters.Instance, true);
            }
            // Reached after both a run and a failed condition check, so the data manager's state
            // and backup sheet name are reset for the next command. A declined backup resets them
            // before its early return.
            this.dataManager.Release();
            this.dataManager.BackupSheetName = string.Empty;
        }

        /// <summary>
        /// Trim-space counterpart of onRibbonButtonChangeCaseVariant_Click, with the same order of
        /// checks, backup, run, messages and reset. It differs in the title and icon, the
        /// TrimSpacesBackupChecked and TrimSpacesBackupAction settings, the operation chosen by Id,
        /// and the analytics bucket. A change to that shared flow has to be made in both handlers.
        /// </summary>
        private void onRibbonButtonTrimSpace_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (!isAllowStart(false))
                return;
            // Same null guard as the change-case handler. The warning uses the trim-spaces tab
            // name as its title.
            if (this.dataManager == null)
            {
                Messages.ShowWarning(AddinImages.trim_spaces_all_16_64, Templates.Localization.messages.IsRunAutomation, Localization.ui.TrimSpacesTabName);
                return;
            }

            Excel.Range source = null;
            string srcAddress = string.Empty;
            try
            {
                // A non-range selection returns here without a message, and the final reset is
                // skipped.
                source = this.xlApp.Selection as Excel.Range;
                if (source == null)
                {
                    return;
                }

                // On error the empty catch leaves srcAddress empty for the pre-run check below.
                srcAddress = adxRangeUtils.GetLocalAddress(source, true);
            }
            catch (Exception)
            {

            }
            finally
            {
                if (source != null)
                {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(source);
                }
                source = null;
            }
            SelectRangeControllerItem scr = new SelectRangeControllerItem();
            scr.SetAddress(srcAddress, true, false, false);
            // The pre-run check uses the trim title and icon. A negative answer skips straight to
            // the reset at the end.
            if (dataManager.CheckConditionBeforeRun(scr, Localization.ui.TrimSpacesTabName, AddinImages.trim_spaces_all_16_64))
            {
                bool oldScreenUpdating = true;
                try
                {
                    oldScreenUpdating = this.dataManager.ExcelApp.ScreenUpdating;
                    this.dataManager.ExcelApp.ScreenUpdating = false;

                    // Passed by ref to BackupWorksheetCall, which may change it. The finally
                    // stores the result under the trim-spaces flag.
                    bool chBackupChecked = reg.TrimSpacesBackupChecked;
                    AutoBackupActions autoBackupAction = AutoBackupActions.AutoBackupManually;
                    // With auto-backup disabled, a checked trim box yields AvailBackup; an
                    // unchecked one yields AutoBackupManually.
                    if (reg.TrimSpacesBackupChecked)
                    {
                        autoBackupAction =
                            AddinManager.EnableWorkbookAutoBackup ? this.reg.TrimSpacesBackupAction : AutoBackupActions.AvailBackup;
                    }
                    try
                    {
                        // A declined or failed backup resets DataManager and returns. The outer
                        // finally restores ScreenUpdating.
                        if (!this.dataManager.BackupWorksheetCall(ProcessAction.TrimSpaces, autoBackupAction, ref chBackupChecked))
                        {
                            this.dataManager.Release();
                            this.dataManager.BackupSheetName = string.Empty;
                            return;
                        }
                    }
                    finally
                    {
                        reg.TrimSpacesBackupChecked = chBackupChecked;
                    }
                    List<DataManagerOperation> operations = new List<DataManagerOperation>();
                    // Leading maps to TrimTrailingLeadingSpaces, Between to RemoveIterativeSpaces
                    // and NonBreaking to RemoveNbsp. Each operation gets the shared DataManager.
                    // Any other Id leaves the list empty.
                    switch (control.Id)
                    {
                        case ("TabIxnenexData_GroupText_ButtonTrimSpace_Leading"):
                            operations.Add(new TrimTrailingLeadingSpaces(this.dataManager));
                            break;
                        case ("TabIxnenexData_GroupText_ButtonTrimSpace_Between"):
                            operations.Add(new RemoveIterativeSpaces(this.dataManager));
                            break;
                        case ("TabIxnenexData_GroupText_ButtonTrimSpace_NonBreaking"):
                            operations.Add(new RemoveNbsp(this.dataManager));
                            break;
                    }
                    // Same threshold as the change-case run: the flag is true only when there are
                    // more than 500 source cells.
                    ProgressForm.DialogExecuteThread(doProcess, (this.dataManager.SourceCellsCount > 500), operations, Localization.ui.TrimSpacesTabName);
                    if (this.dataManager.ChangedCellsCount == 0)
                    {
                        this.dataManager.TryDeleteBackup();
                    }
                    // Trim runs are counted under Addin.DataManager, the same bucket startForm
                    // uses when the TrimSpaces pane is opened.
                    Statistic.Increase(Addin.DataManager, IncreaseType.Launch);
                }
                finally
                {
                    this.dataManager.ExcelApp.ScreenUpdating = oldScreenUpdating;
                }

                // The optional warning follows the count text after a blank line.
                string warningMessage = this.dataManager.Warning != string.Empty ? "\n\n" + this.dataManager.Warning : string.Empty;
                if (this.dataManager.ChangedCellsCount > 0)
                {
                    // Singular and plural forms are chosen as in the change-case message. For
                    // example, 2 changed cells give 2, ProcessS and ProcessedHave.
                    Messages.ShowInformation(AddinImages.trim_spaces_all_16_64,
                        string.Format(Localization.messages.CellsWereProcessedFormat, this.dataManager.ChangedCellsCount, this.dataManager.ChangedCellsCount == 1 ? "" : Localization.messages.ProcessS, this.dataManager.ChangedCellsCount == 1 ? Localization.messages.ProcessedHas : Localization.messages.ProcessedHave) + warningMessage,
                        Localization.ui.TrimSpacesTabName);
                }
                else
                {
                    Messages.ShowInformation(AddinImages.trim_spaces_all_16_64,
                        string.Format(Localization.messages.CellsWereProcessedFormat, "No", Localization.messages.ProcessS, Localization.messages.ProcessedHave) + warningMessage,
                        Localization.ui.TrimSpacesTabName);
                }
                var info = new AdxThreadInfoCheck(true);
                info.Execute(Consts.GetThreadInfoProperties(),
                    AdxThreadInfoCheck.DialogueMode.ShowAtWorkbookClose,
                    DisplayModeParameters.Instance, true);
            }
            // Reached after a run or after a negative pre-run check, so the next command starts
            // with no leftover state or backup sheet name. Returns before the pre-run check do not
            // reach it.
            this.dataManager.Release();
            this.dataManager.BackupSheetName = string.Empty;
        }

        /// <summary>
        /// Runs inside ProgressForm.DialogExecuteThread and expects DataObj to be the operation
        /// list built by the caller.
        /// </summary>
        private void doProcess(ProgressValueArgs e)
        {
            // DataObj is cast with as, so it has to be the List<DataManagerOperation> that the
            // caller passed to DialogExecuteThread. The progress arguments are handed on to DoRun
            // as well.
            this.dataManager.DoRun(e.DataObj as List<DataManagerOperation>, e);
        }

        /// <summary>
        /// Gate for the direct trim and change-case commands. It returns true only if every check
        /// passes, in this order: the generic start check, the start-add-in thread-info check, user
        /// control of Excel, a recognised Excel version, an unprotected active worksheet, the
        /// version, workbook-count and selected-cells launch conditions, and activation. Messages
        /// use TabName as the title.
        /// </summary>
        private Boolean isAllowStart(bool showBuyNowWithDelay = true)
        {
            if (!LaunchConditions.CheckBeforeStartAnyAddin(getCurrentIcon(), TabName))
                return false;
            var info = new AdxThreadInfoCheck(true);
            info.Execute(Consts.GetThreadInfoProperties(),
                AdxThreadInfoCheck.DialogueMode.StartAddin,
                DisplayModeParameters.Instance, showBuyNowWithDelay);
            if (!LaunchConditions.IsUserControlWhenRibbonClick(TabName))
                return false;
            // Fills the cached application before the active-sheet step below uses it.
            if (this.xlApp == null)
                this.xlApp = module.HostApplication as Excel._Application;

            // These three conditions are passed to LaunchConditions.Check after the protection
            // test.
            LaunchConditions.lcKind[] checkParams =
            {
                LaunchConditions.lcKind.lcExcelVersion, LaunchConditions.lcKind.lcWorkbookCount,
                LaunchConditions.lcKind.lcCellsSelected
            };

            // An unrecognised Excel version stops here with a warning that includes this
            // assembly's version.
            if (adxExcelUtils.Application.appVersion == ExcelVersion.exNone)
            {
                string s_version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                Messages.ShowWarning(getCurrentIcon(), string.Format(Templates.Localization.messages.NotSupportVersionFormat, TabName, s_version), TabName);
                return false;
            }
            Excel.Worksheet xlSheet = null;
            try
            {
                // ActiveSheet is null as a Worksheet when another sheet type, such as a chart
                // sheet, is active. The protection test is then skipped.
                xlSheet = this.xlApp.ActiveSheet as Excel.Worksheet;
                if (xlSheet != null)
                {
                    if (adxWorksheetUtils.IsProtected(xlSheet, true, TabName, getCurrentIcon()))
                        return false;
                }
            }
            finally
            {
                // The sheet COM object is released even when the protection test returns false
                // from inside the try.
                if (xlSheet != null)
                {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(xlSheet);
                }
                xlSheet = null;
            }

            #region Выполнение условий запуска
            // Only a Negative result blocks. Any other CheckResult lets the command continue to
            // activation.
            if (LaunchConditions.Check(getCurrentIcon(), TabName, checkParams) == LaunchConditions.CheckResult.Negative)
                return false;
            #endregion

            if (!checkActivate())
                return false;
            return true;
        }

        /// <summary>
        /// First half of the pane path: the start check, the start-add-in thread-info check with
        /// showBuyNowWithDelay true, the user-control check, the version check and active-sheet
        /// protection. Messages are titled by getCurrentTitle for the current inRibbon. If all
        /// pass, startForm applies the remaining launch conditions and activation. Each Trace line
        /// marks a stage in the trace output.
        /// </summary>
        private void doClick()
        {
            Trace.WriteLine("@@@ CheckBeforeStartAnyAddin");
            if (!LaunchConditions.CheckBeforeStartAnyAddin(getCurrentIcon(), getCurrentTitle()))
                return;
            Trace.WriteLine("@@@ new AdxThreadInfoCheck(true)");
            var thrInfCheck = new AdxThreadInfoCheck(true);
            Trace.WriteLine("@@@ thrInfCheck.Execute");
            thrInfCheck.Execute(Consts.GetThreadInfoProperties(),
                AdxThreadInfoCheck.DialogueMode.StartAddin,
                DisplayModeParameters.Instance, true);
            Trace.WriteLine("@@@ IsUserControlWhenRibbonClick");
            if (!LaunchConditions.IsUserControlWhenRibbonClick(getCurrentTitle()))
                return;
            // Lazy fill as in isAllowStart. The version and sheet steps below need the field.
            if (this.xlApp == null)
                this.xlApp = module.HostApplication as Excel._Application;

            if (adxExcelUtils.Application.appVersion == ExcelVersion.exNone)
            {
                string s_version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                Messages.ShowWarning(getCurrentIcon(), string.Format(Templates.Localization.messages.NotSupportVersionFormat, getCurrentTitle(), s_version), getCurrentTitle());
                return;
            }
            Excel.Worksheet xlSheet = null;
            try
            {
                Trace.WriteLine("@@@ xlApp.ActiveSheet as Excel.Worksheet");
                xlSheet = this.xlApp.ActiveSheet as Excel.Worksheet;
                if (xlSheet != null)
                {
                    Trace.WriteLine("@@@ adxWorksheetUtils.IsProtected");
                    // A protected active sheet ends the click here. The finally still releases the
                    // sheet COM object.
                    if (adxWorksheetUtils.IsProtected(xlSheet, true, getCurrentTitle(), getCurrentIcon()))
                        return;
                }
            }
            finally
            {
                if (xlSheet != null)
                {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(xlSheet);
                }
                xlSheet = null;
            }

            Trace.WriteLine("@@@ startForm");
            // startForm carries out the launch-condition and activation checks that isAllowStart
            // does inline.
            startForm();
        }

        /// <summary>
        /// Explicit IModule implementation that forwards to the private setter.
        /// </summary>
        void IModule.EnableButtons(bool enable)
        {
            enableButtons(enable);
        }
        /// <summary>
        /// Sets Enabled on every listed ribbon control that exists. Each one is null-checked
        /// because which fields get built depends on whether GetRibbonGroup or GetRibbonBox ran;
        /// for example, the count menu is built only by the tools box case.
        /// </summary>
        private void enableButtons(Boolean enabled)
        {
            if (ribbonButtonTrimSpace != null) ribbonButtonTrimSpace.Enabled = enabled;
            if (ribbonButton2 != null) ribbonButton2.Enabled = enabled;
            if (ribbonButtonRemoveCharacters != null) ribbonButtonRemoveCharacters.Enabled = enabled;
            if (ribbonButtonConvertText != null) ribbonButtonConvertText.Enabled = enabled;
            if (ribbonButtonClearFormatting != null) ribbonButtonClearFormatting.Enabled = enabled;
            if (ribbonButtonAddText != null) ribbonButtonAddText.Enabled = enabled;
            if (ribbonButtonSplitText != null) ribbonButtonSplitText.Enabled = enabled;
            if (ribbonButtonSplitByCharacters != null) ribbonButtonSplitByCharacters.Enabled = enabled;
            if (ribbonButtonSplitByMask != null) ribbonButtonSplitByMask.Enabled = enabled;
            if (ribbonButtonSplitByStrings != null) ribbonButtonSplitByStrings.Enabled = enabled;
            if (ribbonButtonExtractText != null) ribbonButtonExtractText.Enabled = enabled;
            if (ribbonMenuCount != null) ribbonMenuCount.Enabled = enabled;
            if (ribbonButtonCountCharacters != null) ribbonButtonCountCharacters.Enabled = enabled;
            if (ribbonButtonCountWords != null) ribbonButtonCountWords.Enabled = enabled;
            if (ribbonButtonChangeCase != null) ribbonButtonChangeCase.Enabled = enabled;
            if (ribbonButtonChangeCaseUpperCase != null) ribbonButtonChangeCaseUpperCase.Enabled = enabled;
            if (ribbonButtonChangeCaseLowerCase != null) ribbonButtonChangeCaseLowerCase.Enabled = enabled;
            if (ribbonButtonChangeCaseProperCase != null) ribbonButtonChangeCaseProperCase.Enabled = enabled;
            if (ribbonButtonChangeCaseSentenceCase != null) ribbonButtonChangeCaseSentenceCase.Enabled = enabled;
            if (ribbonTrimSpaceCheckBackup != null) ribbonTrimSpaceCheckBackup.Enabled = enabled;
            if (ribbonChangeCaseCheckBackup != null) ribbonChangeCaseCheckBackup.Enabled = enabled;
        }

        /// <summary>
        /// Maps a ribbon control Id to the pane action it opens. Ids from the clean group
        /// (TabIxnenex_GroupClean_) and the data text group (TabIxnenexData_GroupText_) mostly map
        /// to the same action. One pair splits: extract text in the clean group gives ExtractText,
        /// while the data group gives ExtractTextUs. Null or empty gives None.
        /// </summary>
        private ProcessAction getProcessActionFromRibbonControlId(String ribbonControlId)
        {
            ProcessAction res = ProcessAction.None;
            if (String.IsNullOrEmpty(ribbonControlId))
                return ProcessAction.None;
            switch (ribbonControlId)
            {
                // Split-button face and wrapped Ids for trim spaces, including the hidden Common
                // menu item, all give TrimSpaces.
                case ("TabIxnenex_GroupClean_ButtonTrimSpaces"):
                case ("TabIxnenex_GroupClean_ButtonTrimSpaces_wrapped"):
                    res = ProcessAction.TrimSpaces;
                    break;
                case ("TabIxnenexData_GroupText_ButtonTrimSpaces"):
                case ("TabIxnenexData_GroupText_ButtonTrimSpace_TrimSpaces"):
                case ("TabIxnenexData_GroupText_ButtonTrimSpaces_wrapped"):
                    res = ProcessAction.TrimSpaces;
                    break;
                case ("TabIxnenex_GroupClean_ButtonRemoveUnwantedChars"):
                    res = ProcessAction.RemoveUnwantedCharacters;
                    break;
                case ("TabIxnenex_GroupClean_ButtonRemoveCharsAndSubs"):
                    res = ProcessAction.RemoveCharactersAndSubstrings;
                    break;
                case ("TabIxnenex_GroupClean_ButtonRemoveCharsByPos"):
                    res = ProcessAction.RemoveCharactersByPositions;
                    break;
                case ("TabIxnenexData_GroupText_ButtonRemoveUnwantedChars"):
                    res = ProcessAction.RemoveUnwantedCharacters;
                    break;
                case ("TabIxnenexData_GroupText_ButtonRemoveCharsAndSubs"):
                    res = ProcessAction.RemoveCharactersAndSubstrings;
                    break;
                case ("TabIxnenexData_GroupText_ButtonRemoveCharsByPos"):
                    res = ProcessAction.RemoveCharactersByPositions;
                    break;
                // The change-case split-button face and its hidden Common item both give
                // ChangeCase. The four variant buttons use their own handler and do not come here.
                case ("TabIxnenex_GroupClean_ButtonChangeCase"):
                    res = ProcessAction.ChangeCase;
                    break;
                case ("TabIxnenexData_GroupText_ButtonChangeCase"):
                case ("TabIxnenexData_GroupText_ButtonChangeCase_ChangeCase"):
                    res = ProcessAction.ChangeCase;
                    break;
                case ("TabIxnenex_GroupClean_ButtonConvertText"):
                    res = ProcessAction.ConvertText;
                    break;
                case ("TabIxnenexData_GroupText_ButtonConvertText"):
                    res = ProcessAction.ConvertText;
                    break;
                case ("TabIxnenex_GroupClean_ButtonClearFormatting"):
                    res = ProcessAction.ClearFormatting;
                    break;
                case ("TabIxnenexData_GroupText_ButtonClearFormatting"):
                    res = ProcessAction.ClearFormatting;
                    break;
                case ("TabIxnenex_GroupClean_ButtonAddText"):
                    res = ProcessAction.AddText;
                    break;
                case ("TabIxnenexData_GroupText_ButtonAddText"):
                    res = ProcessAction.AddText;
                    break;
                case ("TabIxnenex_GroupClean_ButtonSplitText"):
                    res = ProcessAction.SplitText;
                    break;
                case ("TabIxnenexData_GroupText_ButtonSplitText"):
                    res = ProcessAction.SplitText;
                    break;
                case ("TabIxnenexData_GroupText_ButtonSplitByCharactersText"):
                    res = ProcessAction.SplitByCharacters;
                    break;
                case ("TabIxnenexData_GroupText_ButtonSplitByMaskText"):
                    res = ProcessAction.SplitByMask;
                    break;
                case ("TabIxnenexData_GroupText_ButtonSplitByStringsText"):
                    res = ProcessAction.SplitByStrings;
                    break;
                case ("TabIxnenex_GroupClean_ButtonExtractText"):
                    res = ProcessAction.ExtractText;
                    break;
                // The builders below give both extract buttons this data-group Id, so the pane
                // path opens ExtractTextUs for them.
                case ("TabIxnenexData_GroupText_ButtonExtractText"):
                    res = ProcessAction.ExtractTextUs;
                    break;
                // Count Ids carry a Tools prefix but are handled here too, since the count buttons
                // use onRibbonButton_Click.
                case ("TabIxnenexTools_GroupSearch_MenuCount_ButtonCountCharacters"):
                    res = ProcessAction.CountCharacters;
                    break;
                case ("TabIxnenexTools_GroupSearch_MenuCount_ButtonCountWords"):
                    res = ProcessAction.CountWords;
                    break;
                // Unrecognised Ids resolve to ChangeCase, not None, so such a click opens the
                // change-case tab.
                default:
                    res = ProcessAction.ChangeCase;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Second half of the pane path. It checks the three launch conditions and activation. Then
        /// it switches the DataManagerPane to the inRibbon tab if the pane is already visible, or
        /// shows it otherwise. Finally it counts the open in analytics.
        /// </summary>
        private void startForm()
        {
            Trace.WriteLine("@@@ startForm LaunchConditions");
            LaunchConditions.lcKind[] checkParams =
            {
                LaunchConditions.lcKind.lcExcelVersion, LaunchConditions.lcKind.lcWorkbookCount,
                LaunchConditions.lcKind.lcCellsSelected
            };

            if (LaunchConditions.Check(getCurrentIcon(), getCurrentTitle(), checkParams) == LaunchConditions.CheckResult.Negative)
                return;
            Trace.WriteLine("@@@ startForm checkActivate");
            if (checkActivate())
            {
                // Set only once both checks have passed, just before the pane is shown or
                // switched.
                this.enableTaskPane = true;
                Trace.WriteLine("@@@ TaskPaneItem.TaskPaneInstance as DataManagerPane");
                // TaskPaneInstance is read through the TaskPaneItem property, which also applies
                // the pane item settings. A visible pane only changes tab; a missing or hidden
                // pane is shown through ShowTaskPane.
                DataManagerPane taskPane = TaskPaneItem.TaskPaneInstance as DataManagerPane;
                if (taskPane != null && taskPane.Visible)
                {
                    Trace.WriteLine("@@@ taskPane.SetActiveTab(inRibbon, true);");
                    taskPane.SetActiveTab(inRibbon, true);
                }
                else
                {
                    Trace.WriteLine("@@@ XlTaskPanesManager.ShowTaskPane(TaskPaneItem, true);");
                    XlTaskPanesManager.ShowTaskPane(TaskPaneItem, true);
                }
                // Analytics errors are swallowed by the empty catch, so they never escape the
                // click after the pane is already on screen.
                try
                {
                    // Starts as DataManager, so None is counted under that bucket. Actions with no
                    // case here, such as ExtractTextUs, CountCharacters, CountWords or any other
                    // value, hit default and return without counting.
                    Addin AddinAnalytics = Addin.DataManager;
                    switch (inRibbon)
                    {
                        case ProcessAction.TrimSpaces:
                            AddinAnalytics = Addin.DataManager;
                            break;
                        // All three remove-character actions share the RemoveCharacters bucket,
                        // just as the four split actions share SplitText.
                        case ProcessAction.RemoveUnwantedCharacters:
                            AddinAnalytics = Addin.RemoveCharacters;
                            break;
                        case ProcessAction.RemoveCharactersAndSubstrings:
                            AddinAnalytics = Addin.RemoveCharacters;
                            break;
                        case ProcessAction.RemoveCharactersByPositions:
                            AddinAnalytics = Addin.RemoveCharacters;
                            break;
                        case ProcessAction.ChangeCase:
                            AddinAnalytics = Addin.ChangeCase;
                            break;
                        case ProcessAction.ConvertText:
                            AddinAnalytics = Addin.ConvertText;
                            break;
                        case ProcessAction.ClearFormatting:
                            AddinAnalytics = Addin.ClearFormatting;
                            break;
                        case ProcessAction.AddText:
                            AddinAnalytics = Addin.AddText;
                            break;
                        case ProcessAction.SplitText:
                            AddinAnalytics = Addin.SplitText;
                            break;
                        case ProcessAction.SplitByCharacters:
                            AddinAnalytics = Addin.SplitText;
                            break;
                        case ProcessAction.SplitByMask:
                            AddinAnalytics = Addin.SplitText;
                            break;
                        case ProcessAction.SplitByStrings:
                            AddinAnalytics = Addin.SplitText;
                            break;
                        case ProcessAction.ExtractText:
                            AddinAnalytics = Addin.ExtractText;
                            break;
                        case ProcessAction.None:
                            break;
                        default:
                            return;
                    }

                    Statistic.Increase(AddinAnalytics, IncreaseType.Open);
                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// Activation check using IsCollection (false) and the shared Statistic instance. Its
        /// boolean result decides whether isAllowStart and startForm continue.
        /// </summary>
        private Boolean checkActivate()
        {
            Trace.WriteLine("@@@ checkActivate");
            var info = new AdxThreadInfoCheck(AddinManager.IsCollection);
            return info.Execute(Consts.GetThreadInfoProperties(), Statistic.GetInstance());
        }

        /// <summary>
        /// Builds the single clean group on the given tab and fills it through GetRibbonGroup. The
        /// group Id set here is the one GetRibbonGroup tests for, so changing either string stops
        /// the buttons from being added. The group is not shared and appears only on the workbook
        /// ribbon.
        /// </summary>
        public void GetRibbonTab(ADXRibbonTab tab)
        {
            this.ribbonGroup = new ADXRibbonGroup(tab.Container);
            tab.Controls.Add(this.ribbonGroup);
            this.ribbonGroup.Shared = false;
            this.ribbonGroup.ImageTransparentColor = Color.Transparent;
            this.ribbonGroup.Ribbons = ADXRibbons.msrExcelWorkbook;
            this.ribbonGroup.Caption = Localization.ui.rgDataManager;
            this.ribbonGroup.Id = "TabIxnenex_GroupClean";
            // Uses the static instance's module window handle. When DPIUtils reports short tab
            // names, the whole tab caption is replaced with the short single name.
            if (DPIUtils.IsShortRibbonTabNames(Getinstance().Module.NativeWindowHandle))
            {
                tab.Caption = Templates.Localization.ui.RibbonTabSingleNameShort;
            }
            this.ribbonGroup.Glyph = AddinImages.clean_group;
            GetRibbonGroup(this.ribbonGroup);
        }
        /// <summary>
        /// Builds the full control set into one group, once per instance through ribbonCreated, and
        /// only for the group Id TabIxnenex_GroupClean. Other groups and null are ignored. The
        /// trim-space items and change-case variants run at once through their direct handlers.
        /// Split-button faces, hidden Common items and all other buttons go through
        /// onRibbonButton_Click to open the pane.
        /// </summary>
        public void GetRibbonGroup(ADXRibbonGroup group)
        {
            if (ribbonCreated == false)     // Все кнопки добавляем только один раз
            {
                if (group != null)
                {
                    if (group.Id == "TabIxnenex_GroupClean")
                    {
                        // Leading, Between and NonBreaking share onRibbonButtonTrimSpace_OnClick,
                        // which tells them apart by Id. Their Ids must match that handler's switch
                        // exactly.
                        this.ribbonButtonTrimSpace_Leading = new ADXRibbonButton(this.module.GetContainer());
                        this.ribbonButtonTrimSpace_Leading.Caption = Localization.ui.chTrimTrailingLeadingSpaces;
                        this.ribbonButtonTrimSpace_Leading.Id = "TabIxnenexData_GroupText_ButtonTrimSpace_Leading";
                        this.ribbonButtonTrimSpace_Leading.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonTrimSpace_Leading.ScreenTip = Localization.ui.chTrimTrailingLeadingSpaces;
                        this.ribbonButtonTrimSpace_Leading.SuperTip = Localization.ui.labelDescriptionLeading;
                        this.ribbonButtonTrimSpace_Leading.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonTrimSpace_Leading.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonTrimSpace_Leading.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonTrimSpace_OnClick);
                        this.ribbonButtonTrimSpace_Leading.Glyph = AddinImages.trim_leading_trailing_spaces_all_16_112;
                        this.ribbonButtonTrimSpace_Leading.KeyTip = "TRL";

                        this.ribbonButtonTrimSpace_Between = new ADXRibbonButton(this.module.GetContainer());
                        this.ribbonButtonTrimSpace_Between.Caption = Localization.ui.chTrimSpacesBetween;
                        this.ribbonButtonTrimSpace_Between.Id = "TabIxnenexData_GroupText_ButtonTrimSpace_Between";
                        this.ribbonButtonTrimSpace_Between.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonTrimSpace_Between.ScreenTip = Localization.ui.chTrimSpacesBetween;
                        this.ribbonButtonTrimSpace_Between.SuperTip = Localization.ui.labelDescriptionBetween;
                        this.ribbonButtonTrimSpace_Between.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonTrimSpace_Between.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonTrimSpace_Between.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonTrimSpace_OnClick);
                        this.ribbonButtonTrimSpace_Between.Glyph = AddinImages.trim_spaces_between_words_to_1_all_16_112;
                        this.ribbonButtonTrimSpace_Between.KeyTip = "TRW";

                        this.ribbonButtonTrimSpace_NonBreaking = new ADXRibbonButton(this.module.GetContainer());
                        this.ribbonButtonTrimSpace_NonBreaking.Caption = Localization.ui.chRemoveNbsp;
                        this.ribbonButtonTrimSpace_NonBreaking.Id = "TabIxnenexData_GroupText_ButtonTrimSpace_NonBreaking";
                        this.ribbonButtonTrimSpace_NonBreaking.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonTrimSpace_NonBreaking.ScreenTip = Localization.ui.chRemoveNbsp;
                        this.ribbonButtonTrimSpace_NonBreaking.SuperTip = Localization.ui.labelDescriptionNbsp;
                        this.ribbonButtonTrimSpace_NonBreaking.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonTrimSpace_NonBreaking.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonTrimSpace_NonBreaking.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonTrimSpace_OnClick);
                        this.ribbonButtonTrimSpace_NonBreaking.Glyph = AddinImages.trim_non_breaking_spaces_all_16_112;
                        this.ribbonButtonTrimSpace_NonBreaking.KeyTip = "RNB";

                        this.menuTrimSpaceSeparator2 = new ADXRibbonMenuSeparator(this.module.GetContainer());
                        this.menuTrimSpaceSeparator2.Id = "TabIxnenexData_GroupText_ButtonTrimSpace_MenuSeparator2";
                        this.menuTrimSpaceSeparator2.Ribbons = ADXRibbons.msrExcelWorkbook;

                        // Hidden menu item whose Id maps to TrimSpaces, so clicking it opens the
                        // pane rather than running directly.
                        this.ribbonButtonTrimSpace_Common = new ADXRibbonButton(this.module.GetContainer());
                        this.ribbonButtonTrimSpace_Common.Visible = false;
                        this.ribbonButtonTrimSpace_Common.Caption = Localization.ui.ribbonButtonTrimSpacesCommon;
                        this.ribbonButtonTrimSpace_Common.Id = "TabIxnenexData_GroupText_ButtonTrimSpace_TrimSpaces";
                        this.ribbonButtonTrimSpace_Common.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonTrimSpace_Common.ScreenTip = Localization.ui.rbTrimSpacesScreenTip;
                        this.ribbonButtonTrimSpace_Common.SuperTip = Localization.ui.rbTrimSpacesSuperTip;
                        this.ribbonButtonTrimSpace_Common.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonTrimSpace_Common.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonTrimSpace_Common.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                        this.ribbonButtonTrimSpace_Common.Glyph = AddinImages.trim_spaces_all_16_64;
                        this.ribbonButtonTrimSpace_Common.KeyTip = "TRS";

                        // Menu order follows the Controls.Add calls: Leading, Between,
                        // NonBreaking, then the hidden Common item.
                        this.ribbonMenuTrimSpace = new ADXRibbonMenu(module.GetContainer());
                        this.ribbonMenuTrimSpace.Controls.Add(this.ribbonButtonTrimSpace_Leading);
                        this.ribbonMenuTrimSpace.Controls.Add(this.ribbonButtonTrimSpace_Between);
                        this.ribbonMenuTrimSpace.Controls.Add(this.ribbonButtonTrimSpace_NonBreaking);
                        this.ribbonMenuTrimSpace.Controls.Add(this.ribbonButtonTrimSpace_Common);
                        this.ribbonMenuTrimSpace.ItemSize = ADXRibbonXItemSize.Normal;
                        this.ribbonMenuTrimSpace.Id = "TabIxnenexData_GroupText_ButtonTrimSpaces";
                        this.ribbonMenuTrimSpace.ScreenTip = Localization.ui.rbChangeCaseScreenTip;
                        this.ribbonMenuTrimSpace.SuperTip = Localization.ui.rbChangeCaseSuperTip;
                        this.ribbonMenuTrimSpace.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonMenuTrimSpace.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonMenuTrimSpace.KeyTip = "TRQ";

                        // Large split button placed in the group. Its face opens the trim-spaces
                        // tab through onRibbonButton_Click, and its menu holds the direct-run
                        // items.
                        this.ribbonButtonTrimSpace = new ADXRibbonSplitButton(module.GetContainer());
                        group.Controls.Add(this.ribbonButtonTrimSpace);
                        this.ribbonButtonTrimSpace.Controls.Add(this.ribbonMenuTrimSpace);
                        this.ribbonButtonTrimSpace.Caption = Localization.ui.rbTrimSpaces;
                        this.ribbonButtonTrimSpace.Id = "TabIxnenexData_GroupText_ButtonTrimSpaces";
                        this.ribbonButtonTrimSpace.Size = ADXRibbonXControlSize.Large;
                        this.ribbonButtonTrimSpace.ScreenTip = Localization.ui.rbTrimSpacesScreenTip;
                        this.ribbonButtonTrimSpace.SuperTip = Localization.ui.rbTrimSpacesSuperTip;
                        this.ribbonButtonTrimSpace.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonTrimSpace.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonTrimSpace.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                        this.ribbonButtonTrimSpace.Glyph = AddinImages.trim_spaces_all_16_64;
                        this.ribbonButtonTrimSpace.KeyTip = "TRS";

                        // The two remove-character buttons open the pane with
                        // RemoveCharactersAndSubstrings or RemoveCharactersByPositions, according
                        // to their Ids.
                        this.ribbonButtonRemoveCharactersAndSubstrings = new ADXRibbonButton(module.GetContainer());
                        this.ribbonButtonRemoveCharactersAndSubstrings.Caption = Localization.ui.rbRemoveCharactersAndSubstrings;
                        this.ribbonButtonRemoveCharactersAndSubstrings.Id = "TabIxnenexData_GroupText_ButtonRemoveCharsAndSubs";
                        this.ribbonButtonRemoveCharactersAndSubstrings.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonRemoveCharactersAndSubstrings.ScreenTip = Localization.ui.rbRemoveCharactersAndSubstringsScreenTip;
                        this.ribbonButtonRemoveCharactersAndSubstrings.SuperTip = Localization.ui.rbRemoveCharactersAndSubstringsSuperTip;
                        this.ribbonButtonRemoveCharactersAndSubstrings.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonRemoveCharactersAndSubstrings.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonRemoveCharactersAndSubstrings.Glyph = AddinImages.remove_characters_or_substrings_all_16_112;
                        this.ribbonButtonRemoveCharactersAndSubstrings.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                        this.ribbonButtonRemoveCharactersAndSubstrings.KeyTip = "RCS";

                        this.ribbonButtonRemoveCharactersByPosition = new ADXRibbonButton(module.GetContainer());
                        this.ribbonButtonRemoveCharactersByPosition.Caption = Localization.ui.rbRemoveCharactersByPosition;
                        this.ribbonButtonRemoveCharactersByPosition.Id = "TabIxnenexData_GroupText_ButtonRemoveCharsByPos";
                        this.ribbonButtonRemoveCharactersByPosition.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonRemoveCharactersByPosition.ScreenTip = Localization.ui.rbRemoveCharactersByPositionScreenTip;
                        this.ribbonButtonRemoveCharactersByPosition.SuperTip = Localization.ui.rbRemoveCharactersByPositionSuperTip;
                        this.ribbonButtonRemoveCharactersByPosition.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonRemoveCharactersByPosition.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonRemoveCharactersByPosition.Glyph = AddinImages.remove_characters_by_position_all_16_112;
                        this.ribbonButtonRemoveCharactersByPosition.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                        this.ribbonButtonRemoveCharactersByPosition.KeyTip = "RCP";

                        // The remove-characters menu has no click handler of its own; only its two
                        // items act.
                        this.ribbonButtonRemoveCharacters = new ADXRibbonMenu(module.GetContainer());
                        group.Controls.Add(this.ribbonButtonRemoveCharacters);
                        this.ribbonButtonRemoveCharacters.Controls.Add(this.ribbonButtonRemoveCharactersAndSubstrings);
                        this.ribbonButtonRemoveCharacters.Controls.Add(this.ribbonButtonRemoveCharactersByPosition);
                        this.ribbonButtonRemoveCharacters.Size = ADXRibbonXControlSize.Large;
                        this.ribbonButtonRemoveCharacters.ItemSize = ADXRibbonXItemSize.Normal;
                        this.ribbonButtonRemoveCharacters.Caption = Localization.ui.rbRemoveCharactersR2017;
                        this.ribbonButtonRemoveCharacters.Id = "TabIxnenexData_GroupText_ButtonRemoveUnwantedChars";
                        this.ribbonButtonRemoveCharacters.ScreenTip = Localization.ui.rbRemoveCharactersScreenTip;
                        this.ribbonButtonRemoveCharacters.SuperTip = Localization.ui.rbRemoveCharactersSuperTip;
                        this.ribbonButtonRemoveCharacters.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonRemoveCharacters.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonRemoveCharacters.Glyph = AddinImages.remove_characters_all_16_112;

                        // All change-case variants use onRibbonButtonChangeCaseVariant_Click.
                        // Their Ids are the exact strings its switch matches, so renaming an Id
                        // loses the mapping to a CaseType.
                        this.ribbonButtonChangeCaseUpperCase = new ADXRibbonButton(module.GetContainer());
                        this.ribbonButtonChangeCaseUpperCase.Caption = Localization.ui.chChangeCaseUpper;
                        this.ribbonButtonChangeCaseUpperCase.Id = "TabIxnenexData_GroupText_ButtonChangeCase_UpperCase";
                        this.ribbonButtonChangeCaseUpperCase.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonChangeCaseUpperCase.ScreenTip = Localization.ui.chChangeCaseUpper;
                        this.ribbonButtonChangeCaseUpperCase.SuperTip = Localization.ui.labelDescriptionUpper;
                        this.ribbonButtonChangeCaseUpperCase.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonChangeCaseUpperCase.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonChangeCaseUpperCase.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonChangeCaseVariant_Click);
                        this.ribbonButtonChangeCaseUpperCase.Glyph = AddinImages.change_case_all_16_64;
                        this.ribbonButtonChangeCaseUpperCase.KeyTip = "MUP";

                        this.ribbonButtonChangeCaseLowerCase = new ADXRibbonButton(module.GetContainer());
                        this.ribbonButtonChangeCaseLowerCase.Caption = Localization.ui.chChangeCaseLower;
                        this.ribbonButtonChangeCaseLowerCase.Id = "TabIxnenexData_GroupText_ButtonChangeCase_LowerCase";
                        this.ribbonButtonChangeCaseLowerCase.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonChangeCaseLowerCase.ScreenTip = Localization.ui.chChangeCaseLower;
                        this.ribbonButtonChangeCaseLowerCase.SuperTip = Localization.ui.labelDescriptionLower;
                        this.ribbonButtonChangeCaseLowerCase.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonChangeCaseLowerCase.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonChangeCaseLowerCase.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonChangeCaseVariant_Click);
                        this.ribbonButtonChangeCaseLowerCase.Glyph = AddinImages.change_case_all_16_64;
                        this.ribbonButtonChangeCaseLowerCase.KeyTip = "MLO";

                        this.ribbonButtonChangeCaseProperCase = new ADXRibbonButton(module.GetContainer());
                        this.ribbonButtonChangeCaseProperCase.Caption = Localization.ui.chChangeCaseProper;
                        this.ribbonButtonChangeCaseProperCase.Id = "TabIxnenexData_GroupText_ButtonChangeCase_ProperCase";
                        this.ribbonButtonChangeCaseProperCase.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonChangeCaseProperCase.ScreenTip = Localization.ui.chChangeCaseProper;
                        this.ribbonButtonChangeCaseProperCase.SuperTip = Localization.ui.labelDescriptionCapitalize;
                        this.ribbonButtonChangeCaseProperCase.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonChangeCaseProperCase.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonChangeCaseProperCase.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonChangeCaseVariant_Click);
                        this.ribbonButtonChangeCaseProperCase.Glyph = AddinImages.change_case_all_16_64;
                        this.ribbonButtonChangeCaseProperCase.KeyTip = "MPR";

                        this.ribbonButtonChangeCaseSentenceCase = new ADXRibbonButton(module.GetContainer());
                        this.ribbonButtonChangeCaseSentenceCase.Caption = Localization.ui.chChCapitalizeEachCell;
                        this.ribbonButtonChangeCaseSentenceCase.Id = "TabIxnenexData_GroupText_ButtonChangeCase_SentenceCase";
                        this.ribbonButtonChangeCaseSentenceCase.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonChangeCaseSentenceCase.ScreenTip = Localization.ui.chChCapitalizeEachCell;
                        this.ribbonButtonChangeCaseSentenceCase.SuperTip = Localization.ui.labelDescriptionCapitalizeEachCell;
                        this.ribbonButtonChangeCaseSentenceCase.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonChangeCaseSentenceCase.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonChangeCaseSentenceCase.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonChangeCaseVariant_Click);
                        this.ribbonButtonChangeCaseSentenceCase.Glyph = AddinImages.change_case_all_16_64;
                        this.ribbonButtonChangeCaseSentenceCase.KeyTip = "MPT";

                        this.menuChangeCaseSeparator2 = new ADXRibbonMenuSeparator(this.module.GetContainer());
                        this.menuChangeCaseSeparator2.Id = "TabIxnenexData_GroupText_ButtonChangeCase_MenuSeparator";
                        this.menuChangeCaseSeparator2.Ribbons = ADXRibbons.msrExcelWorkbook;

                        // Hidden item whose Id maps to ChangeCase, so clicking it opens the pane
                        // on the change-case tab.
                        this.ribbonButtonChangeCaseCommon = new ADXRibbonButton(this.module.GetContainer());
                        this.ribbonButtonChangeCaseCommon.Visible = false;
                        this.ribbonButtonChangeCaseCommon.Caption = Localization.ui.ribbonButtonChangeCaseCommon;
                        this.ribbonButtonChangeCaseCommon.Id = "TabIxnenexData_GroupText_ButtonChangeCase_ChangeCase";
                        this.ribbonButtonChangeCaseCommon.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonChangeCaseCommon.ScreenTip = Localization.ui.rbChangeCaseScreenTip;
                        this.ribbonButtonChangeCaseCommon.SuperTip = Localization.ui.rbChangeCaseSuperTip;
                        this.ribbonButtonChangeCaseCommon.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonChangeCaseCommon.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonChangeCaseCommon.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                        this.ribbonButtonChangeCaseCommon.Glyph = AddinImages.change_case_all_16_64;
                        this.ribbonButtonChangeCaseCommon.KeyTip = "MCC";

                        // Menu order: upper, lower, proper, sentence, then the hidden Common item.
                        this.ribbonMenuChangeCase = new ADXRibbonMenu(module.GetContainer());
                        this.ribbonMenuChangeCase.Controls.Add(this.ribbonButtonChangeCaseUpperCase);
                        this.ribbonMenuChangeCase.Controls.Add(this.ribbonButtonChangeCaseLowerCase);
                        this.ribbonMenuChangeCase.Controls.Add(this.ribbonButtonChangeCaseProperCase);
                        this.ribbonMenuChangeCase.Controls.Add(this.ribbonButtonChangeCaseSentenceCase);
                        this.ribbonMenuChangeCase.Controls.Add(this.ribbonButtonChangeCaseCommon);
                        this.ribbonMenuChangeCase.ItemSize = ADXRibbonXItemSize.Normal;
                        this.ribbonMenuChangeCase.Id = "TabIxnenexData_GroupText_ButtonChangeCase";
                        this.ribbonMenuChangeCase.ScreenTip = Localization.ui.rbChangeCaseScreenTip;
                        this.ribbonMenuChangeCase.SuperTip = Localization.ui.rbChangeCaseSuperTip;
                        this.ribbonMenuChangeCase.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonMenuChangeCase.Ribbons = ADXRibbons.msrExcelWorkbook;

                        // The split-button face opens the change-case tab through
                        // onRibbonButton_Click. The menu attached to it holds the direct-run
                        // variants.
                        this.ribbonButtonChangeCase = new ADXRibbonSplitButton(module.GetContainer());
                        group.Controls.Add(this.ribbonButtonChangeCase);
                        this.ribbonButtonChangeCase.Caption = Localization.ui.rbChangeCase;
                        this.ribbonButtonChangeCase.Controls.Add(this.ribbonMenuChangeCase);
                        this.ribbonButtonChangeCase.Id = "TabIxnenexData_GroupText_ButtonChangeCase";
                        this.ribbonButtonChangeCase.Size = ADXRibbonXControlSize.Large;
                        this.ribbonButtonChangeCase.ScreenTip = Localization.ui.rbChangeCaseScreenTip;
                        this.ribbonButtonChangeCase.SuperTip = Localization.ui.rbChangeCaseSuperTip;
                        this.ribbonButtonChangeCase.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonChangeCase.Glyph = AddinImages.change_case_all_16_64;
                        this.ribbonButtonChangeCase.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonChangeCase.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);

                        // Convert text and add text are plain large buttons that open their pane
                        // tabs.
                        this.ribbonButtonConvertText = new ADXRibbonButton(module.GetContainer());
                        group.Controls.Add(this.ribbonButtonConvertText);
                        this.ribbonButtonConvertText.Caption = Localization.ui.rbConvertText;
                        this.ribbonButtonConvertText.Id = "TabIxnenexData_GroupText_ButtonConvertText";
                        this.ribbonButtonConvertText.Size = ADXRibbonXControlSize.Large;
                        this.ribbonButtonConvertText.ScreenTip = Localization.ui.rbConvertTextScreenTip;
                        this.ribbonButtonConvertText.SuperTip = Localization.ui.rbConvertTextSuperTip;
                        this.ribbonButtonConvertText.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonConvertText.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonConvertText.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                        this.ribbonButtonConvertText.Glyph = AddinImages.convert_text_all_16_64;

                        this.ribbonButtonAddText = new ADXRibbonButton(module.GetContainer());
                        group.Controls.Add(this.ribbonButtonAddText);
                        this.ribbonButtonAddText.Caption = Localization.ui.rbAddText;
                        this.ribbonButtonAddText.Id = "TabIxnenexData_GroupText_ButtonAddText";
                        this.ribbonButtonAddText.Size = ADXRibbonXControlSize.Large;
                        this.ribbonButtonAddText.ScreenTip = Localization.ui.rbAddTextScreenTip;
                        this.ribbonButtonAddText.SuperTip = Localization.ui.rbAddTextSuperTip;
                        this.ribbonButtonAddText.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonAddText.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonAddText.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                        this.ribbonButtonAddText.Glyph = AddinImages.add_text_all_16_64;

                        // Menu holding three buttons whose Ids map to SplitByCharacters,
                        // SplitByMask and SplitByStrings. The menu itself has no click handler.
                        this.ribbonButtonSplitText = new ADXRibbonMenu(module.GetContainer());
                        group.Controls.Add(this.ribbonButtonSplitText);
                        this.ribbonButtonSplitText.Caption = Localization.ui.rbSplitText;
                        this.ribbonButtonSplitText.Id = "TabIxnenexData_GroupText_ButtonSplitText";
                        this.ribbonButtonSplitText.Size = ADXRibbonXControlSize.Large;
                        this.ribbonButtonSplitText.ScreenTip = Localization.ui.rbSplitTextScreenTip;
                        this.ribbonButtonSplitText.SuperTip = Localization.ui.rbSplitTextSuperTip;
                        this.ribbonButtonSplitText.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonSplitText.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonSplitText.Glyph = AddinImages.split_cells_all_16_112;
                        this.ribbonButtonSplitText.KeyTip = "SPT";

                        this.ribbonButtonSplitByCharacters = new ADXRibbonButton(module.GetContainer());
                        this.ribbonButtonSplitText.Controls.Add(this.ribbonButtonSplitByCharacters);
                        this.ribbonButtonSplitByCharacters.Caption = Localization.ui.SplitByCharactersTabName;
                        this.ribbonButtonSplitByCharacters.Id = "TabIxnenexData_GroupText_ButtonSplitByCharactersText";
                        this.ribbonButtonSplitByCharacters.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonSplitByCharacters.ScreenTip = Localization.ui.rbSplitByCharactersScreenTip;
                        this.ribbonButtonSplitByCharacters.SuperTip = Localization.ui.rbSplitByCharactersSuperTip;
                        this.ribbonButtonSplitByCharacters.KeyTip = "MF1";
                        this.ribbonButtonSplitByCharacters.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonSplitByCharacters.Glyph = AddinImages.split_by_characters_all_16_112;
                        this.ribbonButtonSplitByCharacters.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonSplitByCharacters.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                        this.ribbonButtonSplitByCharacters.KeyTip = "SPC";

                        this.ribbonButtonSplitByMask = new ADXRibbonButton(module.GetContainer());
                        this.ribbonButtonSplitText.Controls.Add(this.ribbonButtonSplitByMask);
                        this.ribbonButtonSplitByMask.Caption = Localization.ui.SplitByMaskTabName;
                        this.ribbonButtonSplitByMask.Id = "TabIxnenexData_GroupText_ButtonSplitByMaskText";
                        this.ribbonButtonSplitByMask.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonSplitByMask.ScreenTip = Localization.ui.rbSplitByMaskScreenTip;
                        this.ribbonButtonSplitByMask.SuperTip = Localization.ui.rbSplitByMaskSuperTip;
                        this.ribbonButtonSplitByMask.KeyTip = "MF2";
                        this.ribbonButtonSplitByMask.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonSplitByMask.Glyph = AddinImages.split_by_mask_all_16_112;
                        this.ribbonButtonSplitByMask.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonSplitByMask.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                        this.ribbonButtonSplitByMask.KeyTip = "SPM";

                        this.ribbonButtonSplitByStrings = new ADXRibbonButton(module.GetContainer());
                        this.ribbonButtonSplitText.Controls.Add(this.ribbonButtonSplitByStrings);
                        this.ribbonButtonSplitByStrings.Caption = Localization.ui.SplitByStringsTabName;
                        this.ribbonButtonSplitByStrings.Id = "TabIxnenexData_GroupText_ButtonSplitByStringsText";
                        this.ribbonButtonSplitByStrings.Size = ADXRibbonXControlSize.Regular;
                        this.ribbonButtonSplitByStrings.ScreenTip = Localization.ui.rbSplitByStringsScreenTip;
                        this.ribbonButtonSplitByStrings.SuperTip = Localization.ui.rbSplitByStringsSuperTip;
                        this.ribbonButtonSplitByStrings.KeyTip = "MF3";
                        this.ribbonButtonSplitByStrings.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonSplitByStrings.Glyph = AddinImages.split_by_strings_all_16_112;
                        this.ribbonButtonSplitByStrings.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonSplitByStrings.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                        this.ribbonButtonSplitByStrings.KeyTip = "SPS";

                        // In this layout the extract button carries the data-group Id, so it
                        // resolves to ExtractTextUs.
                        this.ribbonButtonExtractText = new ADXRibbonButton(module.GetContainer());
                        group.Controls.Add(this.ribbonButtonExtractText);
                        this.ribbonButtonExtractText.Caption = Localization.uiExtractText.adxRibbonButtonCaption;
                        this.ribbonButtonExtractText.Id = "TabIxnenexData_GroupText_ButtonExtractText";
                        this.ribbonButtonExtractText.Size = ADXRibbonXControlSize.Large;
                        this.ribbonButtonExtractText.ScreenTip = Localization.uiExtractText.adxRibbonButtonScreenTip;
                        this.ribbonButtonExtractText.SuperTip = Localization.uiExtractText.adxRibbonButtonSuperTip;
                        this.ribbonButtonExtractText.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonExtractText.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonExtractText.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                        this.ribbonButtonExtractText.Glyph = AddinImages.extract_text_all_16_64;
                        this.ribbonButtonExtractText.KeyTip = "EXT";

                        // The count buttons sit directly in the group here, without a count menu.
                        // This method does not assign ribbonMenuCount.
                        this.ribbonButtonCountCharacters = new ADXRibbonButton(this.module.GetContainer());
                        group.Controls.Add(this.ribbonButtonCountCharacters);
                        this.ribbonButtonCountCharacters.Caption = Localization.ui.ribbonButtonCountCharacters;
                        this.ribbonButtonCountCharacters.Id = "TabIxnenexTools_GroupSearch_MenuCount_ButtonCountCharacters";
                        this.ribbonButtonCountCharacters.Size = ADXRibbonXControlSize.Large;
                        this.ribbonButtonCountCharacters.ScreenTip = Localization.ui.ribbonMenuCountCharactersScreenTip;
                        this.ribbonButtonCountCharacters.SuperTip = Localization.ui.ribbonButtonCountCharactersSuperTip;
                        this.ribbonButtonCountCharacters.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonCountCharacters.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonCountCharacters.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                        this.ribbonButtonCountCharacters.Glyph = AddinImages.count_characters_all_16_64;
                        this.ribbonButtonCountCharacters.KeyTip = "MGH";

                        this.ribbonButtonCountWords = new ADXRibbonButton(this.module.GetContainer());
                        group.Controls.Add(this.ribbonButtonCountWords);
                        this.ribbonButtonCountWords.Caption = Localization.ui.ribbonButtonCountWords;
                        this.ribbonButtonCountWords.Id = "TabIxnenexTools_GroupSearch_MenuCount_ButtonCountWords";
                        this.ribbonButtonCountWords.Size = ADXRibbonXControlSize.Large;
                        this.ribbonButtonCountWords.ScreenTip = Localization.ui.ribbonMenuCountCharactersScreenTip;
                        this.ribbonButtonCountWords.SuperTip = Localization.ui.ribbonButtonCountWordsSuperTip;
                        this.ribbonButtonCountWords.ImageTransparentColor = System.Drawing.Color.Transparent;
                        this.ribbonButtonCountWords.Ribbons = ADXRibbons.msrExcelWorkbook;
                        this.ribbonButtonCountWords.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                        this.ribbonButtonCountWords.Glyph = AddinImages.count_words_all_16_64;
                        this.ribbonButtonCountWords.KeyTip = "MWD";
                        // Set only after the last control is built, so later calls skip the whole
                        // block.
                        ribbonCreated = true; //  Все кнопки созданы
                    }

                }
            }
        }

        /// <summary>
        /// Alternative layout that spreads the controls over three ribbon boxes chosen by box.Id.
        /// Each case fills the same fields as GetRibbonGroup, with its own captions, sizes and key
        /// tips, and sets its own flag. The outer test lets calls through until all three flags are
        /// set. Unknown Ids and a null box add nothing.
        /// </summary>
        public void GetRibbonBox(ADXRibbonBox box)
        {
            if ((ribbonCreatedBox1 == false) || (ribbonCreatedBox2 == false) || (ribbonCreatedBox3 == false))     // Все кнопки добавляем только один раз
            {
                if (box != null)
                {
                    switch (box.Id)
                    {
                        // Box1 holds the trim-space and change-case split buttons with the same
                        // menus and handlers as the group layout. Here the change-case variants
                        // are Large.
                        case ("TabIxnenexData_GroupText_Box1"):
                            this.ribbonButtonTrimSpace_Leading = new ADXRibbonButton(this.module.GetContainer());
                            this.ribbonButtonTrimSpace_Leading.Caption = Localization.ui.ribbonButtonTrimLeadingName;
                            this.ribbonButtonTrimSpace_Leading.Id = "TabIxnenexData_GroupText_ButtonTrimSpace_Leading";
                            this.ribbonButtonTrimSpace_Leading.Size = ADXRibbonXControlSize.Regular;
                            this.ribbonButtonTrimSpace_Leading.ScreenTip = Localization.ui.ribbonButtonTrimLeadingName;
                            this.ribbonButtonTrimSpace_Leading.SuperTip = Localization.ui.labelDescriptionLeading;
                            this.ribbonButtonTrimSpace_Leading.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonTrimSpace_Leading.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonTrimSpace_Leading.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonTrimSpace_OnClick);
                            this.ribbonButtonTrimSpace_Leading.Glyph = AddinImages.trim_leading_trailing_spaces_all_16_112;
                            this.ribbonButtonTrimSpace_Leading.KeyTip = "TRL";

                            this.ribbonButtonTrimSpace_Between = new ADXRibbonButton(this.module.GetContainer());
                            this.ribbonButtonTrimSpace_Between.Caption = Localization.ui.ribbonButtonTrimSpacesName;
                            this.ribbonButtonTrimSpace_Between.Id = "TabIxnenexData_GroupText_ButtonTrimSpace_Between";
                            this.ribbonButtonTrimSpace_Between.Size = ADXRibbonXControlSize.Regular;
                            this.ribbonButtonTrimSpace_Between.ScreenTip = Localization.ui.ribbonButtonTrimSpacesName;
                            this.ribbonButtonTrimSpace_Between.SuperTip = Localization.ui.labelDescriptionBetween;
                            this.ribbonButtonTrimSpace_Between.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonTrimSpace_Between.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonTrimSpace_Between.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonTrimSpace_OnClick);
                            this.ribbonButtonTrimSpace_Between.Glyph = AddinImages.trim_spaces_between_words_to_1_all_16_112;
                            this.ribbonButtonTrimSpace_Between.KeyTip = "TRW";

                            this.ribbonButtonTrimSpace_NonBreaking = new ADXRibbonButton(this.module.GetContainer());
                            this.ribbonButtonTrimSpace_NonBreaking.Caption = Localization.ui.chRemoveNbsp;
                            this.ribbonButtonTrimSpace_NonBreaking.Id = "TabIxnenexData_GroupText_ButtonTrimSpace_NonBreaking";
                            this.ribbonButtonTrimSpace_NonBreaking.Size = ADXRibbonXControlSize.Regular;
                            this.ribbonButtonTrimSpace_NonBreaking.ScreenTip = Localization.ui.chRemoveNbsp;
                            this.ribbonButtonTrimSpace_NonBreaking.SuperTip = Localization.ui.labelDescriptionNbsp;
                            this.ribbonButtonTrimSpace_NonBreaking.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonTrimSpace_NonBreaking.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonTrimSpace_NonBreaking.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonTrimSpace_OnClick);
                            this.ribbonButtonTrimSpace_NonBreaking.Glyph = AddinImages.trim_non_breaking_spaces_all_16_112;
                            this.ribbonButtonTrimSpace_NonBreaking.KeyTip = "RNB";

                            this.menuTrimSpaceSeparator2 = new ADXRibbonMenuSeparator(this.module.GetContainer());
                            this.menuTrimSpaceSeparator2.Id = "TabIxnenexData_GroupText_ButtonTrimSpace_MenuSeparator2";
                            this.menuTrimSpaceSeparator2.Ribbons = ADXRibbons.msrExcelWorkbook;

                            this.ribbonButtonTrimSpace_Common = new ADXRibbonButton(this.module.GetContainer());
                            this.ribbonButtonTrimSpace_Common.Visible = false;
                            this.ribbonButtonTrimSpace_Common.Caption = Localization.ui.ribbonButtonTrimSpacesCommon;
                            this.ribbonButtonTrimSpace_Common.Id = "TabIxnenexData_GroupText_ButtonTrimSpace_TrimSpaces";
                            this.ribbonButtonTrimSpace_Common.Size = ADXRibbonXControlSize.Regular;
                            this.ribbonButtonTrimSpace_Common.ScreenTip = Localization.ui.rbTrimSpacesScreenTip;
                            this.ribbonButtonTrimSpace_Common.SuperTip = Localization.ui.rbTrimSpacesSuperTip;
                            this.ribbonButtonTrimSpace_Common.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonTrimSpace_Common.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonTrimSpace_Common.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonTrimSpace_Common.Glyph = AddinImages.trim_spaces_all_16_64;
                            this.ribbonButtonTrimSpace_Common.KeyTip = "TRS";

                            this.ribbonMenuTrimSpace = new ADXRibbonMenu(module.GetContainer());
                            this.ribbonMenuTrimSpace.Controls.Add(this.ribbonButtonTrimSpace_Leading);
                            this.ribbonMenuTrimSpace.Controls.Add(this.ribbonButtonTrimSpace_Between);
                            this.ribbonMenuTrimSpace.Controls.Add(this.ribbonButtonTrimSpace_NonBreaking);
                            this.ribbonMenuTrimSpace.Controls.Add(this.ribbonButtonTrimSpace_Common);
                            this.ribbonMenuTrimSpace.ItemSize = ADXRibbonXItemSize.Normal;
                            this.ribbonMenuTrimSpace.Id = "TabIxnenexData_GroupText_ButtonTrimSpaces";
                            this.ribbonMenuTrimSpace.ScreenTip = Localization.ui.rbChangeCaseScreenTip;
                            this.ribbonMenuTrimSpace.SuperTip = Localization.ui.rbChangeCaseSuperTip;
                            this.ribbonMenuTrimSpace.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonMenuTrimSpace.Ribbons = ADXRibbons.msrExcelWorkbook;

                            // The split button goes into the box rather than a group. Its face
                            // still opens the trim-spaces tab.
                            this.ribbonButtonTrimSpace = new ADXRibbonSplitButton(module.GetContainer());
                            box.Controls.Add(this.ribbonButtonTrimSpace);
                            this.ribbonButtonTrimSpace.Caption = Localization.ui.rbTrimSpaces;
                            this.ribbonButtonTrimSpace.Controls.Add(this.ribbonMenuTrimSpace);
                            this.ribbonButtonTrimSpace.Id = "TabIxnenexData_GroupText_ButtonTrimSpaces";
                            this.ribbonButtonTrimSpace.Size = ADXRibbonXControlSize.Large;
                            this.ribbonButtonTrimSpace.ScreenTip = Localization.ui.rbTrimSpacesScreenTip;
                            this.ribbonButtonTrimSpace.SuperTip = Localization.ui.rbTrimSpacesSuperTip;
                            this.ribbonButtonTrimSpace.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonTrimSpace.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonTrimSpace.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonTrimSpace.Glyph = AddinImages.trim_spaces_all_16_64;
                            this.ribbonButtonTrimSpace.KeyTip = "TRS";

                            this.ribbonButtonChangeCaseUpperCase = new ADXRibbonButton(module.GetContainer());
                            this.ribbonButtonChangeCaseUpperCase.Caption = Localization.ui.chChangeCaseUpper;
                            this.ribbonButtonChangeCaseUpperCase.Id = "TabIxnenexData_GroupText_ButtonChangeCase_UpperCase";
                            this.ribbonButtonChangeCaseUpperCase.Size = ADXRibbonXControlSize.Large;
                            this.ribbonButtonChangeCaseUpperCase.ScreenTip = Localization.ui.chChangeCaseUpper;
                            this.ribbonButtonChangeCaseUpperCase.SuperTip = Localization.ui.labelDescriptionUpper;
                            this.ribbonButtonChangeCaseUpperCase.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonChangeCaseUpperCase.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonChangeCaseUpperCase.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonChangeCaseVariant_Click);
                            this.ribbonButtonChangeCaseUpperCase.Glyph = AddinImages.change_case_all_16_64;
                            this.ribbonButtonChangeCaseUpperCase.KeyTip = "MUP";

                            this.ribbonButtonChangeCaseLowerCase = new ADXRibbonButton(module.GetContainer());
                            this.ribbonButtonChangeCaseLowerCase.Caption = Localization.ui.chChangeCaseLower;
                            this.ribbonButtonChangeCaseLowerCase.Id = "TabIxnenexData_GroupText_ButtonChangeCase_LowerCase";
                            this.ribbonButtonChangeCaseLowerCase.Size = ADXRibbonXControlSize.Large;
                            this.ribbonButtonChangeCaseLowerCase.ScreenTip = Localization.ui.chChangeCaseLower;
                            this.ribbonButtonChangeCaseLowerCase.SuperTip = Localization.ui.labelDescriptionLower;
                            this.ribbonButtonChangeCaseLowerCase.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonChangeCaseLowerCase.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonChangeCaseLowerCase.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonChangeCaseVariant_Click);
                            this.ribbonButtonChangeCaseLowerCase.Glyph = AddinImages.change_case_all_16_64;
                            this.ribbonButtonChangeCaseLowerCase.KeyTip = "MLO";

                            this.ribbonButtonChangeCaseProperCase = new ADXRibbonButton(module.GetContainer());
                            this.ribbonButtonChangeCaseProperCase.Caption = Localization.ui.chChangeCaseProper;
                            this.ribbonButtonChangeCaseProperCase.Id = "TabIxnenexData_GroupText_ButtonChangeCase_ProperCase";
                            this.ribbonButtonChangeCaseProperCase.Size = ADXRibbonXControlSize.Large;
                            this.ribbonButtonChangeCaseProperCase.ScreenTip = Localization.ui.chChangeCaseProper;
                            this.ribbonButtonChangeCaseProperCase.SuperTip = Localization.ui.labelDescriptionCapitalize;
                            this.ribbonButtonChangeCaseProperCase.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonChangeCaseProperCase.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonChangeCaseProperCase.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonChangeCaseVariant_Click);
                            this.ribbonButtonChangeCaseProperCase.Glyph = AddinImages.change_case_all_16_64;
                            this.ribbonButtonChangeCaseProperCase.KeyTip = "MPR";

                            this.ribbonButtonChangeCaseSentenceCase = new ADXRibbonButton(module.GetContainer());
                            this.ribbonButtonChangeCaseSentenceCase.Caption = Localization.ui.chChCapitalizeEachCell;
                            this.ribbonButtonChangeCaseSentenceCase.Id = "TabIxnenexData_GroupText_ButtonChangeCase_SentenceCase";
                            this.ribbonButtonChangeCaseSentenceCase.Size = ADXRibbonXControlSize.Large;
                            this.ribbonButtonChangeCaseSentenceCase.ScreenTip = Localization.ui.chChCapitalizeEachCell;
                            this.ribbonButtonChangeCaseSentenceCase.SuperTip = Localization.ui.labelDescriptionCapitalizeEachCell;
                            this.ribbonButtonChangeCaseSentenceCase.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonChangeCaseSentenceCase.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonChangeCaseSentenceCase.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButtonChangeCaseVariant_Click);
                            this.ribbonButtonChangeCaseSentenceCase.Glyph = AddinImages.change_case_all_16_64;
                            this.ribbonButtonChangeCaseSentenceCase.KeyTip = "MCP";

                            this.menuChangeCaseSeparator2 = new ADXRibbonMenuSeparator(this.module.GetContainer());
                            this.menuChangeCaseSeparator2.Id = "TabIxnenexData_GroupText_ButtonChangeCase_MenuSeparator";
                            this.menuChangeCaseSeparator2.Ribbons = ADXRibbons.msrExcelWorkbook;

                            this.ribbonButtonChangeCaseCommon = new ADXRibbonButton(this.module.GetContainer());
                            this.ribbonButtonChangeCaseCommon.Visible = false;
                            this.ribbonButtonChangeCaseCommon.Caption = Localization.ui.ribbonButtonChangeCaseCommon;
                            this.ribbonButtonChangeCaseCommon.Id = "TabIxnenexData_GroupText_ButtonChangeCase_ChangeCase";
                            this.ribbonButtonChangeCaseCommon.Size = ADXRibbonXControlSize.Regular;
                            this.ribbonButtonChangeCaseCommon.ScreenTip = Localization.ui.rbChangeCaseScreenTip;
                            this.ribbonButtonChangeCaseCommon.SuperTip = Localization.ui.rbChangeCaseSuperTip;
                            this.ribbonButtonChangeCaseCommon.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonChangeCaseCommon.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonChangeCaseCommon.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonChangeCaseCommon.Glyph = AddinImages.change_case_all_16_64;
                            this.ribbonButtonChangeCaseCommon.KeyTip = "MCC";

                            this.ribbonMenuChangeCase = new ADXRibbonMenu(module.GetContainer());
                            this.ribbonMenuChangeCase.Controls.Add(this.ribbonButtonChangeCaseUpperCase);
                            this.ribbonMenuChangeCase.Controls.Add(this.ribbonButtonChangeCaseLowerCase);
                            this.ribbonMenuChangeCase.Controls.Add(this.ribbonButtonChangeCaseProperCase);
                            this.ribbonMenuChangeCase.Controls.Add(this.ribbonButtonChangeCaseSentenceCase);
                            this.ribbonMenuChangeCase.Controls.Add(this.ribbonButtonChangeCaseCommon);
                            this.ribbonMenuChangeCase.ItemSize = ADXRibbonXItemSize.Normal;
                            this.ribbonMenuChangeCase.Id = "TabIxnenexData_GroupText_ButtonChangeCase";
                            this.ribbonMenuChangeCase.ScreenTip = Localization.ui.rbChangeCaseScreenTip;
                            this.ribbonMenuChangeCase.SuperTip = Localization.ui.rbChangeCaseSuperTip;
                            this.ribbonMenuChangeCase.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonMenuChangeCase.Ribbons = ADXRibbons.msrExcelWorkbook;

                            // The change-case split button completes Box1, and ribbonCreatedBox1
                            // is set after it.
                            this.ribbonButtonChangeCase = new ADXRibbonSplitButton(module.GetContainer());
                            box.Controls.Add(this.ribbonButtonChangeCase);
                            this.ribbonButtonChangeCase.Caption = Localization.ui.rbChangeCase;
                            this.ribbonButtonChangeCase.Controls.Add(this.ribbonMenuChangeCase);
                            this.ribbonButtonChangeCase.Id = "TabIxnenexData_GroupText_ButtonChangeCase";
                            this.ribbonButtonChangeCase.Size = ADXRibbonXControlSize.Large;
                            this.ribbonButtonChangeCase.ScreenTip = Localization.ui.rbChangeCaseScreenTip;
                            this.ribbonButtonChangeCase.SuperTip = Localization.ui.rbChangeCaseSuperTip;
                            this.ribbonButtonChangeCase.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonChangeCase.Glyph = AddinImages.change_case_all_16_64;
                            this.ribbonButtonChangeCase.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonChangeCase.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonChangeCase.KeyTip = "GNA";

                            this.ribbonCreatedBox1 = true; //  Все кнопки созданы
                            break;

                        // Box2 holds add text, extract text, the remove-characters menu, convert
                        // text and the split menu. Unlike the group layout, no Size is set on
                        // these controls.
                        case ("TabIxnenexData_GroupText_Box2"):
                            this.ribbonButtonAddText = new ADXRibbonButton(module.GetContainer());
                            box.Controls.Add(this.ribbonButtonAddText);
                            this.ribbonButtonAddText.Caption = Localization.ui.rbAddTextR2017;
                            this.ribbonButtonAddText.Id = "TabIxnenexData_GroupText_ButtonAddText";
                            this.ribbonButtonAddText.ScreenTip = Localization.ui.rbAddTextScreenTip;
                            this.ribbonButtonAddText.SuperTip = Localization.ui.rbAddTextSuperTip;
                            this.ribbonButtonAddText.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonAddText.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonAddText.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonAddText.Glyph = AddinImages.add_text_all_16_64;
                            this.ribbonButtonAddText.KeyTip = "ADT";

                            // Same Id as the group layout's extract button, so it also resolves to
                            // ExtractTextUs.
                            this.ribbonButtonExtractText = new ADXRibbonButton(module.GetContainer());
                            box.Controls.Add(this.ribbonButtonExtractText);
                            this.ribbonButtonExtractText.Caption = Localization.uiExtractText.ribbonExtractText;
                            this.ribbonButtonExtractText.Id = "TabIxnenexData_GroupText_ButtonExtractText";
                            this.ribbonButtonExtractText.ScreenTip = Localization.uiExtractText.adxRibbonButtonScreenTip;
                            this.ribbonButtonExtractText.SuperTip = Localization.uiExtractText.adxRibbonButtonSuperTip;
                            this.ribbonButtonExtractText.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonExtractText.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonExtractText.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonExtractText.Glyph = AddinImages.extract_text_all_16_64;
                            this.ribbonButtonExtractText.KeyTip = "EXT";

                            // This remove-characters menu gets its two items after it is added to
                            // the box. The items use the same Ids and pane handler as in the group
                            // layout.
                            this.ribbonButtonRemoveCharacters = new ADXRibbonMenu(module.GetContainer());
                            box.Controls.Add(this.ribbonButtonRemoveCharacters);
                            this.ribbonButtonRemoveCharacters.Caption = Localization.ui.rbRemoveCharactersR2017;
                            this.ribbonButtonRemoveCharacters.Id = "TabIxnenexData_GroupText_ButtonRemoveUnwantedChars";
                            this.ribbonButtonRemoveCharacters.ScreenTip = Localization.ui.rbRemoveCharactersScreenTip;
                            this.ribbonButtonRemoveCharacters.SuperTip = Localization.ui.rbRemoveCharactersSuperTip;
                            this.ribbonButtonRemoveCharacters.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonRemoveCharacters.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonRemoveCharacters.Glyph = AddinImages.remove_characters_all_16_112;
                            this.ribbonButtonRemoveCharacters.KeyTip = "RMC";

                            this.ribbonButtonRemoveCharactersAndSubstrings = new ADXRibbonButton(module.GetContainer());
                            this.ribbonButtonRemoveCharacters.Controls.Add(this.ribbonButtonRemoveCharactersAndSubstrings);
                            this.ribbonButtonRemoveCharactersAndSubstrings.Caption = Localization.ui.rbRemoveCharactersAndSubstrings;
                            this.ribbonButtonRemoveCharactersAndSubstrings.Id = "TabIxnenexData_GroupText_ButtonRemoveCharsAndSubs";
                            this.ribbonButtonRemoveCharactersAndSubstrings.ScreenTip = Localization.ui.rbRemoveCharactersAndSubstringsScreenTip;
                            this.ribbonButtonRemoveCharactersAndSubstrings.SuperTip = Localization.ui.rbRemoveCharactersAndSubstringsSuperTip;
                            this.ribbonButtonRemoveCharactersAndSubstrings.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonRemoveCharactersAndSubstrings.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonRemoveCharactersAndSubstrings.Glyph = AddinImages.remove_characters_or_substrings_all_16_112;
                            this.ribbonButtonRemoveCharactersAndSubstrings.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonRemoveCharactersAndSubstrings.KeyTip = "RCS";

                            this.ribbonButtonRemoveCharactersByPosition = new ADXRibbonButton(module.GetContainer());
                            this.ribbonButtonRemoveCharacters.Controls.Add(this.ribbonButtonRemoveCharactersByPosition);
                            this.ribbonButtonRemoveCharactersByPosition.Caption = Localization.ui.rbRemoveCharactersByPosition;
                            this.ribbonButtonRemoveCharactersByPosition.Id = "TabIxnenexData_GroupText_ButtonRemoveCharsByPos";
                            this.ribbonButtonRemoveCharactersByPosition.ScreenTip = Localization.ui.rbRemoveCharactersByPositionScreenTip;
                            this.ribbonButtonRemoveCharactersByPosition.SuperTip = Localization.ui.rbRemoveCharactersByPositionSuperTip;
                            this.ribbonButtonRemoveCharactersByPosition.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonRemoveCharactersByPosition.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonRemoveCharactersByPosition.Glyph = AddinImages.remove_characters_by_position_all_16_112;
                            this.ribbonButtonRemoveCharactersByPosition.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonRemoveCharactersByPosition.KeyTip = "RPO";

                            this.ribbonButtonConvertText = new ADXRibbonButton(module.GetContainer());
                            box.Controls.Add(this.ribbonButtonConvertText);
                            this.ribbonButtonConvertText.Caption = Localization.ui.rbConvertTextR2017;
                            this.ribbonButtonConvertText.Id = "TabIxnenexData_GroupText_ButtonConvertText";
                            this.ribbonButtonConvertText.ScreenTip = Localization.ui.rbConvertTextScreenTip;
                            this.ribbonButtonConvertText.SuperTip = Localization.ui.rbConvertTextSuperTip;
                            this.ribbonButtonConvertText.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonConvertText.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonConvertText.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonConvertText.Glyph = AddinImages.convert_text_all_16_64;
                            this.ribbonButtonConvertText.KeyTip = "HNT";

                            // Split menu with the same three Ids and the same pane handler as the
                            // group layout.
                            this.ribbonButtonSplitText = new ADXRibbonMenu(module.GetContainer());
                            box.Controls.Add(this.ribbonButtonSplitText);
                            this.ribbonButtonSplitText.Caption = Localization.ui.rbSplitText;
                            this.ribbonButtonSplitText.Id = "TabIxnenexData_GroupText_ButtonSplitText";
                            this.ribbonButtonSplitText.ScreenTip = Localization.ui.rbSplitTextScreenTip;
                            this.ribbonButtonSplitText.SuperTip = Localization.ui.rbSplitTextSuperTip;
                            this.ribbonButtonSplitText.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonSplitText.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonSplitText.Glyph = AddinImages.split_cells_all_16_112;
                            this.ribbonButtonSplitText.KeyTip = "SPT";

                            this.ribbonButtonSplitByCharacters = new ADXRibbonButton(module.GetContainer());
                            this.ribbonButtonSplitText.Controls.Add(this.ribbonButtonSplitByCharacters);
                            this.ribbonButtonSplitByCharacters.Caption = Localization.ui.SplitByCharactersTabName;
                            this.ribbonButtonSplitByCharacters.Id = "TabIxnenexData_GroupText_ButtonSplitByCharactersText";
                            this.ribbonButtonSplitByCharacters.Size = ADXRibbonXControlSize.Regular;
                            this.ribbonButtonSplitByCharacters.ScreenTip = Localization.ui.rbSplitByCharactersScreenTip;
                            this.ribbonButtonSplitByCharacters.SuperTip = Localization.ui.rbSplitByCharactersSuperTip;
                            this.ribbonButtonSplitByCharacters.KeyTip = "MF4";
                            this.ribbonButtonSplitByCharacters.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonSplitByCharacters.Glyph = AddinImages.split_by_characters_all_16_112;
                            this.ribbonButtonSplitByCharacters.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonSplitByCharacters.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonSplitByCharacters.KeyTip = "SCA";

                            this.ribbonButtonSplitByMask = new ADXRibbonButton(module.GetContainer());
                            this.ribbonButtonSplitText.Controls.Add(this.ribbonButtonSplitByMask);
                            this.ribbonButtonSplitByMask.Caption = Localization.ui.SplitByMaskTabName;
                            this.ribbonButtonSplitByMask.Id = "TabIxnenexData_GroupText_ButtonSplitByMaskText";
                            this.ribbonButtonSplitByMask.Size = ADXRibbonXControlSize.Regular;
                            this.ribbonButtonSplitByMask.ScreenTip = Localization.ui.rbSplitByMaskScreenTip;
                            this.ribbonButtonSplitByMask.SuperTip = Localization.ui.rbSplitByMaskSuperTip;
                            this.ribbonButtonSplitByMask.KeyTip = "M";
                            this.ribbonButtonSplitByMask.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonSplitByMask.Glyph = AddinImages.split_by_mask_all_16_112;
                            this.ribbonButtonSplitByMask.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonSplitByMask.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonSplitByMask.KeyTip = "SMA";

                            this.ribbonButtonSplitByStrings = new ADXRibbonButton(module.GetContainer());
                            this.ribbonButtonSplitText.Controls.Add(this.ribbonButtonSplitByStrings);
                            this.ribbonButtonSplitByStrings.Caption = Localization.ui.SplitByStringsTabName;
                            this.ribbonButtonSplitByStrings.Id = "TabIxnenexData_GroupText_ButtonSplitByStringsText";
                            this.ribbonButtonSplitByStrings.Size = ADXRibbonXControlSize.Regular;
                            this.ribbonButtonSplitByStrings.ScreenTip = Localization.ui.rbSplitByStringsScreenTip;
                            this.ribbonButtonSplitByStrings.SuperTip = Localization.ui.rbSplitByStringsSuperTip;
                            this.ribbonButtonSplitByStrings.KeyTip = "S";
                            this.ribbonButtonSplitByStrings.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonSplitByStrings.Glyph = AddinImages.split_by_strings_all_16_112;
                            this.ribbonButtonSplitByStrings.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonSplitByStrings.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonSplitByStrings.KeyTip = "SST";
                            ribbonCreatedBox2 = true; //  Все кнопки созданы
                            break;
                        // The tools box builds a count menu holding the two count buttons. It sets
                        // ribbonCreatedBox3 even though its Id ends in Box2.
                        case ("TabIxnenexTools_GroupCalculate_Box2"):
                            this.ribbonMenuCount = new ADXRibbonMenu(this.module.GetContainer());
                            box.Controls.Add(this.ribbonMenuCount);
                            this.ribbonMenuCount.Id = "TabIxnenexTools_GroupSearch_MenuCount";
                            this.ribbonMenuCount.Size = ADXRibbonXControlSize.Large;
                            this.ribbonMenuCount.ItemSize = ADXRibbonXItemSize.Large;
                            this.ribbonMenuCount.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonMenuCount.Glyph = AddinImages.count_characters_all_16_64;
                            this.ribbonMenuCount.Caption = Localization.ui.ribbonMenuCountCharacters;
                            this.ribbonMenuCount.ScreenTip = Localization.ui.ribbonMenuCountCharactersScreenTip;
                            this.ribbonMenuCount.SuperTip = Localization.ui.ribbonMenuCountCharactersSuperTip;
                            this.ribbonMenuCount.KeyTip = "MGH";

                            // The count buttons open the pane through onRibbonButton_Click, with
                            // CountCharacters or CountWords taken from their Ids.
                            this.ribbonButtonCountCharacters = new ADXRibbonButton(this.module.GetContainer());
                            this.ribbonMenuCount.Controls.Add(this.ribbonButtonCountCharacters);
                            this.ribbonButtonCountCharacters.Caption = Localization.ui.ribbonButtonCountCharacters;
                            this.ribbonButtonCountCharacters.Id = "TabIxnenexTools_GroupSearch_MenuCount_ButtonCountCharacters";
                            this.ribbonButtonCountCharacters.Size = ADXRibbonXControlSize.Large;
                            this.ribbonButtonCountCharacters.ScreenTip = Localization.ui.ribbonMenuCountCharactersScreenTip;
                            this.ribbonButtonCountCharacters.SuperTip = Localization.ui.ribbonButtonCountCharactersSuperTip;
                            this.ribbonButtonCountCharacters.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonCountCharacters.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonCountCharacters.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonCountCharacters.Glyph = AddinImages.count_characters_all_16_64;
                            this.ribbonButtonCountCharacters.KeyTip = "GNA";

                            this.ribbonButtonCountWords = new ADXRibbonButton(this.module.GetContainer());
                            this.ribbonMenuCount.Controls.Add(this.ribbonButtonCountWords);
                            this.ribbonButtonCountWords.Caption = Localization.ui.ribbonButtonCountWords;
                            this.ribbonButtonCountWords.Id = "TabIxnenexTools_GroupSearch_MenuCount_ButtonCountWords";
                            this.ribbonButtonCountWords.Size = ADXRibbonXControlSize.Large;
                            this.ribbonButtonCountWords.ScreenTip = Localization.ui.ribbonMenuCountCharactersScreenTip;
                            this.ribbonButtonCountWords.SuperTip = Localization.ui.ribbonButtonCountWordsSuperTip;
                            this.ribbonButtonCountWords.ImageTransparentColor = System.Drawing.Color.Transparent;
                            this.ribbonButtonCountWords.Ribbons = ADXRibbons.msrExcelWorkbook;
                            this.ribbonButtonCountWords.OnClick += new ADXRibbonOnAction_EventHandler(onRibbonButton_Click);
                            this.ribbonButtonCountWords.Glyph = AddinImages.count_words_all_16_64;
                            this.ribbonButtonCountWords.KeyTip = "MWD";
                            ribbonCreatedBox3 = true; //  Все кнопки созданы
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Part of IModule. This module keeps no undo state, so the call returns without doing
        /// anything.
        /// </summary>
        public void Undo(string operationId)
        {
        }

        /// <summary>
        /// Ribbon control fields that either builder may fill. Handlers and enableButtons read
        /// them, so each one may be null depending on the layout that ran.
        /// </summary>
        private ADXRibbonSplitButton ribbonButtonTrimSpace;
        private ADXRibbonButton ribbonButtonTrimSpace_Leading;
        private ADXRibbonButton ribbonButtonTrimSpace_Between;
        private ADXRibbonButton ribbonButtonTrimSpace_NonBreaking;
        private ADXRibbonButton ribbonButtonTrimSpace_Common;
        private ADXRibbonMenuSeparator menuTrimSpaceSeparator2;
        /// <summary>
        /// Static backup checkbox shared across instances. Startup-complete seeds its Pressed state
        /// from the stored flag, and enableButtons toggles it. The builders here do not create it,
        /// hence the null checks.
        /// </summary>
        internal static ADXRibbonCheckBox ribbonTrimSpaceCheckBackup;
        private ADXRibbonMenu ribbonMenuTrimSpace;
        private ADXRibbonButton ribbonButton2;
        private ADXRibbonMenu ribbonButtonRemoveCharacters;
        private ADXRibbonButton ribbonButtonRemoveCharactersAndSubstrings;
        private ADXRibbonButton ribbonButtonRemoveCharactersByPosition;
        private ADXRibbonButton ribbonButtonConvertText;
        private ADXRibbonButton ribbonButtonClearFormatting;
        private ADXRibbonButton ribbonButtonAddText;
        private ADXRibbonMenu ribbonButtonSplitText;
        private ADXRibbonButton ribbonButtonSplitByCharacters;
        private ADXRibbonButton ribbonButtonSplitByMask;
        private ADXRibbonButton ribbonButtonSplitByStrings;
        private ADXRibbonButton ribbonButtonExtractText;
        private ADXRibbonSplitButton ribbonButtonChangeCase;
        private ADXRibbonButton ribbonButtonChangeCaseUpperCase;
        private ADXRibbonButton ribbonButtonChangeCaseLowerCase;
        private ADXRibbonButton ribbonButtonChangeCaseProperCase;
        private ADXRibbonButton ribbonButtonChangeCaseSentenceCase;
        private ADXRibbonButton ribbonButtonChangeCaseCommon;
        private ADXRibbonMenuSeparator menuChangeCaseSeparator2;
        /// <summary>
        /// Change-case counterpart of ribbonTrimSpaceCheckBackup, seeded from
        /// ChangeCaseBackupChecked at startup-complete.
        /// </summary>
        internal static ADXRibbonCheckBox ribbonChangeCaseCheckBackup;
        private ADXRibbonMenu ribbonMenuChangeCase;
        private ADXRibbonMenu ribbonMenuCount;
        private ADXRibbonButton ribbonButtonCountCharacters;
        private ADXRibbonButton ribbonButtonCountWords;

        private ADXRibbonGroup ribbonGroup;
        /// <summary>
        /// ribbonCreated guards GetRibbonGroup. The three box flags guard the cases of
        /// GetRibbonBox.
        /// </summary>
        bool ribbonCreated = false; //  Признак создания кнопок на ленте на Вкладке
        bool ribbonCreatedBox1 = false; //  Признак создания кнопок на ленте на блоке 1
        bool ribbonCreatedBox2 = false; //  Признак создания кнопок на ленте на блоке 2
        bool ribbonCreatedBox3 = false; //  Признак создания кнопок на ленте на блоке 3

        /// <summary>
        /// Last pane action from onRibbonButton_Click. It drives the icon and title, the tab
        /// startForm opens, the analytics bucket, and whether the backup checkbox handlers touch
        /// the pane.
        /// </summary>
        internal ProcessAction inRibbon;

        /// <summary>
        /// Set by startForm once the launch and activation checks pass.
        /// </summary>
        internal Boolean enableTaskPane;
        private const Int32 WM_USER = 0x400;
        /// <summary>
        /// Private message id in the WM_USER range: 0x400 + 573 = 1024 + 573 = 1597.
        /// onHookWorkbookClose sends it to the module when the workbook count reads 0.
        /// </summary>
        internal const Int32 WM_HIDEALLFORMS = WM_USER + 573;

        /// <summary>
        /// Created at startup-complete, except after an early version return, and disposed at
        /// begin-shutdown.
        /// </summary>
        private AE.ExcelCallWndProcHook messageHook;
        /// <summary>
        /// Settings store for the backup flags and backup actions. It is created at
        /// startup-complete and replaced by a new instance on each backup checkbox click.
        /// </summary>
        private adxRegistry reg;

        private DataManagerControl owner;
        internal ADXAddinModule Module { get { return this.module; } }
        /// <summary>
        /// Exposes the DataManager, which is null until startup-complete creates it.
        /// </summary>
        internal DataManager DataManager { get { return this.dataManager; } }

        private DataManager dataManager;

        /// <summary>
        /// Each read asks XlTaskPanesManager for the DataManagerPane item and passes settings for
        /// it: docked at the bottom, droppable only at the top or bottom, no drag-drop, no hidden
        /// state, restored from minimised, with a close button and a splitter size of 6.
        /// </summary>
        internal ADXExcelTaskPanesCollectionItem TaskPaneItem
        {
            get
            {
                return XlTaskPanesManager.GetItem(typeof(DataManagerPane), item =>
                   {
                       item.AllowedDropPositions =
                           ADXExcelAllowedDropPositions.msoCTPDockPositionBottom
                           | ADXExcelAllowedDropPositions.msoCTPDockPositionTop;
                       item.IsDragDropAllowed = false;
                       item.IsHiddenStateAllowed = false;
                       item.Position =
                           ADXExcelTaskPanePosition.msoCTPDockPositionBottom;
                       item.RegionBorder =
                           ADXRegionBorderStyle.msoxlRegionBorderStyleSolid;
                       item.RestoreFromMinimizedState = true;
                       item.CloseButton = true;
                       item.SplitterSize = 6;
                   });
            }
        }
    }
}
