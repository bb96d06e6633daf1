/*
 * Wraps MessageBox.Show with default captions, buttons and icons so callers can pass little more
 * than the message. Overloads without a caption use the translated text for "Message". Most
 * default to an OK button and an exclamation icon.
 */
using System.Windows.Forms;

internal class MessageHelper
{
	public static DialogResult ShowMessage(string message)
	{
		return MessageBox.Show(message, Translator.Translate("Message"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}

	/// <summary>
	/// Same defaults, but the dialog is shown for the given owner window.
	/// </summary>
	public static DialogResult ShowMessage(IWin32Window owner, string message)
	{
		return MessageBox.Show(owner, message, Translator.Translate("Message"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}

	public static DialogResult ShowMessage(string message, string caption)
	{
		return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}

	/// <summary>
	/// Yes/No and Yes/No/Cancel prompts ask a question, so they get the question icon; every other
	/// button set keeps the exclamation icon.
	/// </summary>
	public static DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons)
	{
		if (buttons == MessageBoxButtons.YesNoCancel)
		{
			return MessageBox.Show(message, caption, buttons, MessageBoxIcon.Question);
		}
		if (buttons == MessageBoxButtons.YesNo)
		{
			return MessageBox.Show(message, caption, buttons, MessageBoxIcon.Question);
		}
		return MessageBox.Show(message, caption, buttons, MessageBoxIcon.Exclamation);
	}

	public static DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
	{
		return MessageBox.Show(message, caption, buttons, icon);
	}

	/// <summary>
	/// Keeps the translated caption and OK button but lets the caller choose the icon.
	/// </summary>
	public static DialogResult ShowMessage(string message, MessageBoxIcon icon)
	{
		return MessageBox.Show(message, Translator.Translate("Message"), MessageBoxButtons.OK, icon);
	}
}
