// Stand-in for the SmartAssembly obfuscator's DoNotObfuscateClass attribute. It only marks a class
// for the obfuscator, which this build does not run, so it does nothing here.
using System;

namespace SmartAssembly.Attributes
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DoNotObfuscateClassAttribute : Attribute
	{
	}
}
