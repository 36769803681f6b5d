using System;

/// @file PostConstructAttribute.cs
/// @ingroup Framework
/// <summary>
/// Marks a method that the injector runs once the object's [Inject] fields are filled.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class PostConstructAttribute : Attribute
{
}
