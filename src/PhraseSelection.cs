/// <summary>
/// Result of PromptForPhrase; cancelling leaves IsConfirmed false and both strings empty.
/// </summary>
internal class PhraseSelection
{
  public bool IsConfirmed = false;
  public string Phrase;
  public string Comment;
  public bool IsDefault;

  public PhraseSelection()
  {
    this.Phrase = "";
    this.Comment = "";
  }
}
