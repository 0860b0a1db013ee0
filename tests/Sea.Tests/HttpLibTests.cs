/*
 * Checks HttpLib's query-string serializer: how it joins an object's properties into escaped
 * pairs, gives an empty string for an object with no properties, and throws on a null object or a
 * null property value.
 */
using System;
using HttpLib;
using Xunit;

public class HttpLibTests
{
    [Fact]
    public void SerializeQueryStringEscapesValuesAndJoinsPairs()
    {
        Assert.Equal("a=1&b=x%20y", Utils.SerializeQueryString(new { a = 1, b = "x y" }));
        Assert.Equal(string.Empty, Utils.SerializeQueryString(new object()));
    }

    [Fact]
    public void SerializeQueryStringRejectsNull()
    {
        Assert.Throws<ArgumentNullException>(() => Utils.SerializeQueryString(null));
        Assert.Throws<ArgumentNullException>(() => Utils.SerializeQueryString(new { a = (string)null }));
    }
}
