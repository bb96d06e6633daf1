/*
 * Builds a localized exception report and shows it in a modal ExceptionForm, which also receives
 * the exception itself. ShowException puts an identifier and a contact line first.
 * ShowExceptionDialog returns the dialog result, so the caller can act on the button that was
 * pressed.
 */
using System;
using System.Windows.Forms;

internal class ExceptionReporter
{
    public static void Initialize()
    {
    }

    public static void ShowException(string identifier, Exception exception)
    {
        string text = Translator.Translate("Exception identifier:") + " " + identifier + "\r\n";
        text += Translator.Translate("An exception has occurred in Reliability Workbench. Please contact technical support.") + "\r\n";
        text += "support@vendor.example\r\n\r\n";
        text += Translator.Translate("Exception details:") + "\r\n";
        text += exception.Message;
        string messageBoxCaption = Translator.Translate("An exception has occurred in Reliability Workbench");
        ExceptionForm exceptionForm = new ExceptionForm(messageBoxCaption, text, Translator.Translate("Exception Message"), exception);
        exceptionForm.ShowDialog();
    }

    public static DialogResult ShowExceptionDialog(string message, Exception exception, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        // The status text and progress display are cleared first, so the dialog does not appear
        // next to stale status or progress.
        StatusDisplay.SetStatus("");
        ProgressIndicator.HideProgress();
        string text = message + "\r\n\r\n";
        text += Translator.Translate("Details:") + "\r\n";
        text += exception.Message;
        ExceptionForm exceptionForm = new ExceptionForm(message, text, Translator.Translate("Exception Message"), exception);
        return exceptionForm.ShowDialog();
    }
}
