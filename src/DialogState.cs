/// <summary>
/// Whether a dialog is Active or Inactive; Active is the zero default.
/// </summary>
public enum DialogState
{
    Active, 
    Inactive
}
