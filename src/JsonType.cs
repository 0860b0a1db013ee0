/*
 * Kinds of JSON value: object, array, string, three numeric kinds, boolean, or None.
 */
using System;

public enum JsonType
{
    None,

    Object,
    Array,
    String,

    Int,
    Long,
    Double,

    Boolean
}
