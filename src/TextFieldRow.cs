using System.Windows.Forms;

/// <summary>
/// The controls of one user-defined text field row on a property form: its label, its text box
/// and, where the form has them, a phrase button, a link and a choice box.
/// </summary>
internal class TextFieldRow
{
	public Label Label;
	public TextBox TextBox;
	public Button Button;
	public LinkLabel Link;
	public ComboBox ComboBox;
}
