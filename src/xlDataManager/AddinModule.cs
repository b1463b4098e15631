/*
 * Excel COM add-in module built on Add-in Express. The constructor builds the designer components,
 * replaces the ribbon tab caption with a localized one, and creates an AddinManager that fills
 * that tab. Once startup completes, a flag is raised so the next workbook activation runs a
 * thread-info check once. A custom window message hides every task pane, and the static COM hooks
 * pass registration to the base class.
 */
using System;
using System.Windows.Forms;
using AddinExpress.AddIns.Templates.Localization;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using AddinExpress.AddIns.Common;

namespace AddinExpress.AddIns.xlDataManager {
  /// <summary>
  /// MSO COM Add-in - AddinExpress.AddIns.Templates.MSO.Addin
  /// </summary>
  [Guid("A72BBCFF-5753-46B0-84D1-A8FF5387E688"),
  ProgId("xlDataManager.AddinModule")]
  public class AddinModule : AddinExpress.MSO.ADXAddinModule, IMainModule
  {
    private const int WM_USER = 0x0400;
    /// <summary>
    /// Custom message id: 0x0400 + 573 = 1597, which sits inside the WM_USER range. It is internal
    /// so other add-in code can post it to this module.
    /// </summary>
    internal const int WM_HIDEALLFORMS = WM_USER + 573;

    private AddinManager manager;

    /// <summary>
    /// Set when startup completes and cleared on the next workbook activation, so the check runs
    /// once per startup.
    /// </summary>
    private bool isBuyNowShouldBeShown;

    private AddinExpress.MSO.ADXRibbonTab adxRibbonTab1;
    private AddinExpress.MSO.ADXExcelAppEvents excelEvents;
    private System.ComponentModel.IContainer components;

    public AddinModule()
      : base()
    {
      System.Windows.Forms.Application.EnableVisualStyles();
      InitializeComponent();
      // Must run after InitializeComponent, because adxRibbonTab1 is null before then. It
      // overwrites the caption set in the designer code.
      applyLanguage();

      manager = new AddinManager(this);

      this.RegisterForAllUsers = false;
      // Must follow the AddinManager construction, because CreateRibbon silently skips filling the
      // tab while manager is null.
      CreateRibbon();
    }

    #region Add-in Express automatic code

    // Required by Add-in Express - do not modify
    // the methods within this region

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.adxRibbonTab1 = new AddinExpress.MSO.ADXRibbonTab(this.components);
      this.excelEvents = new AddinExpress.MSO.ADXExcelAppEvents(this.components);
      // 
      // adxRibbonTab1
      // 
      this.adxRibbonTab1.Caption = "Ixnenex Data";
      this.adxRibbonTab1.Id = "TabIxnenex";
      this.adxRibbonTab1.KeyTip = "GS";
      this.adxRibbonTab1.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook;
      this.adxRibbonTab1.Shared = true;
      // 
      // excelEvents
      // 
      this.excelEvents.WorkbookActivate += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.excelEvents_WorkbookActivate);
      // 
      // AddinModule
      // 
      this.AddinName = "Ixnenex Text Toolkit for Microsoft Excel";
      this.Description = "Text Toolkit for Microsoft Excel";
      this.HandleShortcuts = true;
      this.Namespace = "http://schemas.add-in-express.com/excel/customui";
      this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaExcel;
      this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);
      this.OnSendMessage += new AddinExpress.MSO.ADXSendMessage_EventHandler(this.AddinModule_OnSendMessage);
      this.OnRibbonBeforeCreate += new AddinExpress.MSO.ADXRibbonBeforeCreate_EventHandler(this.AddinModule_OnRibbonBeforeCreate);
    }

    [System.Runtime.InteropServices.ComRegisterFunction()]
    public static void AddinRegister(System.Type t)
    {
      AddinExpress.MSO.ADXAddinModule.ADXRegister(t);
    }

    [System.Runtime.InteropServices.ComUnregisterFunction()]
    public static void AddinUnregister(System.Type t)
    {
      AddinExpress.MSO.ADXAddinModule.ADXUnregister(t);
    }

    public override System.ComponentModel.IContainer GetContainer()
    {
      // Creates the container lazily in case the host asks for it before InitializeComponent has
      // run.
      if (components == null)
        components = new System.ComponentModel.Container();
      return components;
    }

    #endregion

    public override void UninstallControls()
    {
      base.UninstallControls();
    }

    new public static AddinModule CurrentInstance
    {
      get { return AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule; }
    }

    public _Application ExcelApp
    {
      get
      {
        return (HostApplication as _Application);
      }
    }

    public AddinExpress.MSO.ADXExcelAppEvents GetEvents()
    {
      return excelEvents;
    }

    public AddinExpress.MSO.ADXAddinModule Instance
    {
      get { return this; }
    }

    /**
     * Creation of the Ribbon UI
     */
    private void CreateRibbon()
    {
      if(manager != null) manager.GetRibbonTab(this.adxRibbonTab1);
    }

    private void applyLanguage()
    {
      // Ribbon 
      this.adxRibbonTab1.Caption = ui.RibbonTabSingleName;
    }

    private void AddinModule_OnRibbonBeforeCreate(object sender, string ribbonId)
    {
    }

    private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
    {
      bool userControl = ExcelApp.UserControl;
      isBuyNowShouldBeShown = true;
    }

    private void excelEvents_WorkbookActivate(object sender, object hostObj)
    {
      if (isBuyNowShouldBeShown)
      {
        // Cleared before Execute, so the check is not repeated even if Execute throws.
        isBuyNowShouldBeShown = false;
        AdxThreadInfoCheck info = new AdxThreadInfoCheck(true);
        info.Execute(Consts.GetThreadInfoProperties(), default(AdxThreadInfoCheck.DialogueMode), DisplayModeParameters.Instance, true);
      }
    }

    private void AddinModule_OnSendMessage(object sender, AddinExpress.MSO.ADXSendMessageEventArgs e)
    {
      // Any other message is ignored.
      if (AddinModule.WM_HIDEALLFORMS == e.Message)
      {
        XlTaskPanesManager.HideAllPanes();
      }
    }
  }
}
