using System;

/// @file InjectAttribute.cs
/// @ingroup Framework
/// <summary>
/// Marks a field that the injector fills with the object bound to the field's type.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class InjectAttribute : Attribute
{
}
