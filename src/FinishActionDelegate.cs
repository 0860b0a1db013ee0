/// <summary>
/// Callback with no arguments, run when an action finishes.
/// </summary>
public delegate void FinishActionDelegate();
