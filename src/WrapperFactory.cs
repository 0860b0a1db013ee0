/// <summary>
/// Factory that creates an IJsonWrapper instance.
/// </summary>
public delegate IJsonWrapper WrapperFactory();
