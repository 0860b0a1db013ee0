/// <summary>
/// Internal markers for where a value or property sits during JSON handling.
/// </summary>
internal enum Condition
{
    InArray,
    InObject,
    NotAProperty,
    Property,
    Value
}
