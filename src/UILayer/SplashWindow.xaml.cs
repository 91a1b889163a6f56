/*
 * Runs startup as a chain of small steps driven by one DispatcherTimer. Each step updates the
 * bound ProcessState and then schedules the next step through _WaitABit, which holds a single
 * pending callback. The steps run in order: language, license, store data, then initialization of
 * the data access, model and UI layers. A step that needs user input places a view in brdChildArea
 * and shows btnOk. The click removes the view and calls the stored continuation. On failure a step
 * leaves SetupSuccessful false, sets a reason where one is known, and schedules Close. The two
 * public properties report the outcome.
 */
namespace GalreLia.UILayer {
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using GalreLia.Utilities;
  using Commands;
  using GalreLia.UILayer.SettingsViewers;

  /// <summary>
  /// Interaction logic for SplashWindow.xaml
  /// 
  /// This window does not do much:
  /// It initializes the UI-Layer, the Model-Layer and the DataAccess-Layer
  /// If it succeeds, this window closes. Otherwise, it retains the window and displays
  /// the reason why setup failed and this window closes after some seconds.
  /// </summary>
  public partial class SplashWindow : Window {
    /// <summary>
    /// Models the process state for visualisation purpose only. 
    /// </summary>
    ProcessState _processState;
    /// <summary>
    /// Each setter raises _PropertyChanged with its property name, so the window's bindings refresh
    /// the displayed text.
    /// </summary>
    private class ProcessState : Subject {
      public ProcessState() {
      }
      private bool _done = false;
      private bool _isStartSuccessful = false;
      private string _version="";
      private string _language="";
      private string _licenseState="";
      private string _installationState="";
      private string _loadingState="";

      public string Version {
        get { 
          return _version; 
        }
        set { 
          _version = value;
          _PropertyChanged("Version");
        }
      }
      public string Language {
        get { 
          return _language; 
        }
        set { 
          _language = value;
          _PropertyChanged("Language");
        }
      }
      public string LicenseState {
        get { 
          return _licenseState; 
        }
        set { 
          _licenseState = value;
          _PropertyChanged("LicenseState");
        }
      }
      public string InstallationState {
        get { 
          return _installationState; 
        }
        set { 
          _installationState = value;
          _PropertyChanged("InstallationState");
        }
      }
      public string LoadingState {
        get { 
          return _loadingState; 
        }
        set { 
          _loadingState = value;
          _PropertyChanged("LoadingState");
        }
      }

      public bool Done {
        get {
          return _done;
        }
        set {
          _done = value;
          _PropertyChanged("Done");
        }
      }

      public bool IsStartSuccessful {
        get {
          return _isStartSuccessful;
        }
        set {
          _isStartSuccessful = value;
          _PropertyChanged("IsStartSuccessful");
        }
      }
    }

    /// <summary>
    /// User interaction sub-views: language selection, licence negotiation, store data installation
    /// </summary>
    LanguageSelector _langSel = new LanguageSelector();
    LicenseConfirmer _licConf = new LicenseConfirmer();
    StoreDataInstaller _sdInstall;
    LicenseUtil _licUtil = new LicenseUtil();

    public SplashWindow() {
      InitializeComponent();
      // Created here rather than in a field initializer because it receives this window instance.
      _sdInstall = new StoreDataInstaller(this);
    }

    public bool SetupSuccessful { get; private set; }
    public string SetupNotSuccessfulReason { get; private set; }

    /// <summary>
    /// This window declares startup successful only if all works.
    /// So here, we will fetch UILayer, ModelLayer, DataAccessLayer
    /// </summary>
    private void Window_Loaded(object sender, RoutedEventArgs e) {
      // The outcome starts as failed with a generic reason. Only _91_Done sets it to successful.
      Installation.CreateDefaultPathsIfNeeded();
      SetupSuccessful = false;
      SetupNotSuccessfulReason = TranslationManager.Translate("SPLWINUnknownAbort");
      _processState = new ProcessState();
      this.DataContext = _processState;
      // start after loading so the components have been displayed, otherwise we see nothing
      _processState.Version = _licUtil.Version;
      _WaitABit(_01_DisplayLanguageCheck, 2);
    }

    /// <summary>
    /// One tick lasts 80 ms. For example, ticks 1 gives 80 ms, 2 gives 160 ms and 3 gives 240 ms.
    /// </summary>
    private int _SLEEP_TIME = 80;
    /// <summary>
    /// Reuses one lazily created timer. A new call replaces the stored callback and restarts the
    /// timer, so only the most recently scheduled step runs.
    /// </summary>
    private void _WaitABit(Action _callback, int ticks) {
      if (_waiter == null) {
        _waiter = new System.Windows.Threading.DispatcherTimer();
        _waiter.Tick +=_WaitedABit;
      }
      _waiter.Interval = TimeSpan.FromMilliseconds(ticks * _SLEEP_TIME);
      _waitCallback  = _callback;
      _waiter.Start();
    }
    void _WaitedABit(object sender, EventArgs e) {
      // Stopping first makes every _WaitABit fire once. The callback then usually schedules the
      // next step on the same timer.
      _waiter.Stop();
      _waitCallback();
    }

    Action _waitCallback;
    System.Windows.Threading.DispatcherTimer _waiter;

    void _01_DisplayLanguageCheck() {
      _processState.Language = TranslationManager.Translate("SPLWINDetecting");
      _WaitABit(_02_TestLanguageAndDecideOnAction, 1);
    }
    /// <summary>
    /// Tries the saved language first, then the operating system's UI culture, then asks the user.
    /// A culture match is saved to the settings so the next start takes the first branch.
    /// </summary>
    void _02_TestLanguageAndDecideOnAction() {
      if (TranslationManager.Instance.IsLanguageAvailable(Properties.Settings.Default.S3SUILanguage)) {
        TranslationManager.Instance.CurrentLanguage = TranslationManager.Instance.GetByThreeLetterIsoName(Properties.Settings.Default.S3SUILanguage);
        _04_UpdateLanguageState();
        return;
      }
      if (TranslationManager.Instance.IsLanguageAvailable(System.Threading.Thread.CurrentThread.CurrentUICulture.ThreeLetterISOLanguageName)) {
        Properties.Settings.Default.S3SUILanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.ThreeLetterISOLanguageName;
        Properties.Settings.Default.Save();
        TranslationManager.Instance.CurrentLanguage = 
          TranslationManager.Instance.GetByThreeLetterIsoName(Properties.Settings.Default.S3SUILanguage);
        _04_UpdateLanguageState();
        return;
      }
      _processState.Language = TranslationManager.Translate("SPLWINUserInput");
      _WaitABit(_03_ShowLanguageUI, 1);
    }
    void _03_ShowLanguageUI(){
      _langSel.Update();
      _ShowView(_langSel, _04_UpdateLanguageState);
    }
    void _04_UpdateLanguageState() {
      _processState.Language = 
        TranslationManager.Instance.GetNativeNameFromThreeLetterIsoName(Properties.Settings.Default.S3SUILanguage);
      _WaitABit(_11_DisplayLicenseCheck, 1);
    }

    void _11_DisplayLicenseCheck() {
      _processState.LicenseState = TranslationManager.Translate("SPLWINDetecting");
      _WaitABit(_12_TestAndDecideOnAction, 1);
    }
    void _12_TestAndDecideOnAction() {
      // When no confirmation is needed, this skips the view and goes straight to the recheck.
      if (_licUtil.NeedToShowIt) {
        _processState.LicenseState = TranslationManager.Translate("SPLWINUserInput");
        _WaitABit(_13_ShowLicenseUI, 1);
        return;
      }
      _14_DisplayLicenseRecheck();
    }
    void _13_ShowLicenseUI() {
      _licConf.Update();
      _ShowView(_licConf, _14_DisplayLicenseRecheck);
    }
    void _14_DisplayLicenseRecheck() {
      _processState.LicenseState = TranslationManager.Translate("SPLWINDetecting");
      _WaitABit(_15_StoreLicenseOrAbort, 1);
    }
    void _15_StoreLicenseOrAbort() {
      // Accepted is read even when the confirmer was never shown. Either way the license is tested
      // again below.
      if (_licConf.Accepted) {
        _licUtil.AcceptLicense();
      } 
      // Continues only if the license no longer needs showing. Otherwise it records the abort
      // reason and closes after 3 ticks, which is 240 ms.
      if (!_licUtil.NeedToShowIt) {
        _processState.LicenseState = _licUtil.Version;
        _WaitABit(_21_DisplayStoreCheck, 1);
        return;
      }
      SetupSuccessful = false;
      SetupNotSuccessfulReason = TranslationManager.Translate("SPLWINLicenseAbort");
      _processState.LicenseState = TranslationManager.Translate("SPLWINFailed");
      _WaitABit(Close, 3);
    }

    void _21_DisplayStoreCheck() {
      _processState.InstallationState = TranslationManager.Translate("SPLWINDetecting");
      _WaitABit(_22_TestAndDecideOnAction, 1);
    }
    void _22_TestAndDecideOnAction() {
      // An empty result means the store data is in place. A non-empty result is the failure text,
      // which the recheck step stores as the reason.
      string res = Installation.TestStoreData();
      if (res.Length==0)  {
        _processState.InstallationState = Installation.GetInstalledStoreDataFilename();
        _WaitABit(_91_Done, 1);
        return;
      }
      _processState.InstallationState = TranslationManager.Translate("SPLWINUserInput");
      _WaitABit(_23_ShowStoreDataUI, 1);
    }
    void _23_ShowStoreDataUI() {
      _ShowView(_sdInstall, _24_DisplayReCheck);
    }
    void _24_DisplayReCheck() {
      // The installation runs here on the UI thread, after the OK click and before the recheck.
      _sdInstall.PerformInstallation();
      _processState.InstallationState = TranslationManager.Translate("SPLWINDetecting");
      _WaitABit(_25_RecheckAndAbort, 1);
    }
    void _25_RecheckAndAbort() {
      string res = Installation.TestStoreData();
      if (res.Length>0)  {
        _processState.InstallationState = TranslationManager.Translate("SPLWINFailed");
        SetupSuccessful = false;
        SetupNotSuccessfulReason = res;
        _WaitABit(Close, 3);
        return;
      }
      _processState.InstallationState = Installation.GetInstalledStoreDataFilename();
      _WaitABit(_91_Done, 1);
    }

    void _91_Done() {
      // Set before the layers are initialized. A data-access failure resets it to false and leaves
      // the reason as it was set in Window_Loaded.
      SetupSuccessful = true;
      _processState.LoadingState = TranslationManager.Translate("SPLWINLoading");
      _WaitABit(_92_Initialize, 1);
    }
    void _92_Initialize() {
      GalreLia.DataAccessLayer.Commands.DALInitializeCmd _cmd_DAL = new GalreLia.DataAccessLayer.Commands.DALInitializeCmd();
      if (!_cmd_DAL.execute()) {
        SetupSuccessful = false;
        _processState.LoadingState = TranslationManager.Translate("SPLWINFailed");
        _WaitABit(Close, 2);
        return;
      }

      // The model and UI layers are initialized only after the data access layer reports success,
      // and in this order.
      GalreLia.ModelLayer.MLInitializeCmd _cmd_ML = new GalreLia.ModelLayer.MLInitializeCmd();
      _cmd_ML.execute();

      ULInitializeCmd _cmd_UL = new ULInitializeCmd();
      _cmd_UL.execute();
      _processState.LoadingState = TranslationManager.Translate("SPLWINDone");
      _WaitABit(Close, 2);
    }

    /// <summary>
    /// Stops and drops the timer so that no pending step runs once the window is closing.
    /// </summary>
    void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
      if (_waiter!=null) {
        _waiter.Stop();
        _waiter = null;
      }
    }

    /// <summary>
    /// Only one continuation is held, so showing another view replaces the pending one.
    /// </summary>
    void _ShowView(UserControl view, Action callnext) {
      _callnext = callnext;
      btnOk.Visibility = Visibility.Visible;
      brdChildArea.Child = view;
    }

    /// <summary>
    /// The view and button are cleared before the continuation is called, so the next step can show
    /// a different view.
    /// </summary>
    void btnOk_Click(object sender, RoutedEventArgs e) {
      brdChildArea.Child = null;
      btnOk.Visibility = Visibility.Hidden;
      _callnext();
    }

    Action _callnext;

  }
}
