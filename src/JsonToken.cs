/*
 * Kinds of token a JSON reader reports: structure markers, scalars and null.
 */
using System;

public enum JsonToken
{
    None,

    ObjectStart,
    PropertyName,
    ObjectEnd,

    ArrayStart,
    ArrayEnd,

    Int,
    Long,
    Double,

    String,

    Boolean,
    Null
}
