/*
 * Reflection data for one mapped member: its MemberInfo, whether it is a field, and its type.
 */
using System;

internal struct PropertyMetadata
{
    public System.Reflection.MemberInfo Info;
    public bool IsField;
    public Type Type;
}
