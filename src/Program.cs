/*
 * Starts the application. It runs an activation step whose failure is ignored, then a fixed
 * sequence of service initialisations behind a splash form, then the main form's message loop. An
 * exception escaping startup is shown through ExceptionReporter.
 */
using System;
using System.Windows.Forms;
using Calbezo.Reporting;

internal static class Program
{
  /// <summary>
  /// Windows Forms needs a single-threaded apartment on its UI thread.
  /// </summary>
  [STAThread]
  private static void Main(string[] args)
  {
    try
    {
      // A failure here is swallowed so startup goes on without it.
      try
      {
        ActivationContext.InitialiseUMN3();
      }
      catch (Exception)
      {
      }
      Program.Run(args);
    }
    catch (Exception ex)
    {
      ExceptionReporter.ShowException("Main", ex);
    }
  }

  private static void Run(string[] args)
  {
    Application.EnableVisualStyles();
    Application.SetCompatibleTextRenderingDefault(false);
    // Registered before the initialisers run, so an unhandled exception on any thread from here on
    // is reported.
    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Program.OnUnhandledException);
    SplashForm splashForm = new SplashForm();
    splashForm.Show();
    Service.LoadLanguageFile(Application.CurrentCulture);
    ModuleLicense.Initialize();
    DiagramRenderer.InitializeDefaultSizes();
    CodeRegistry.Initialize();
    ProjectDataManager.Initialize();
    // Receives the command-line arguments and the open splash form.
    StartupSettings.Initialize(args, false, splashForm);
    ChangeNotifier.Initialize();
    FmeaFileTransfer.InitialiseLookups();
    AnalysisHelpers.DoNothing();
    ProbabilityMath.Initialize();
    AnalysisState.Initialize();
    MarkovCalculator.MarkComplete();
    EnterpriseProjectService.Initialize(false);
    StartupManager.LoadStartupProject(false);
    FaultTreeConverter.Initialize();
    PartsLibrary.InitializeDefaults();
    ExceptionReporter.Initialize();
    // Runs the message loop until the main form closes.
    Application.Run((Form) new ReliabilityWorkbench.mainForm());
  }

  private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
  {
    ExceptionReporter.ShowException("Main Unhandled", (Exception) e.ExceptionObject);
  }
}
