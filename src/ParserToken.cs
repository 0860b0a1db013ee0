/*
 * Grammar symbols for a JSON parser; None starts at Char.MaxValue + 1, so every token value lies
 * above any char code.
 */
using System;

internal enum ParserToken
{
    // Parser Token
    None = System.Char.MaxValue + 1,
    Number,
    True,
    False,
    Null,
    CharSeq,

    // Single Char
    Char,

    Text,
    Object,
    ObjectPrime,
    Pair,
    PairRest,
    Array,
    ArrayPrime,
    Value,
    ValueRest,
    String,
    End,

    // Empty
    Epsilon
}
