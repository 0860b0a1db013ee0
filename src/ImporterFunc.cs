/// <summary>
/// Converts one input into an imported value, in an internal untyped form and a public typed form.
/// </summary>
internal delegate object ImporterFunc(object input);

public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
