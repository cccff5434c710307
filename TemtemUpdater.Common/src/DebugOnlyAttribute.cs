/*
 * Marker attribute with no members that can be applied to any code element.
 */
using System;

namespace TemtemUpdater.Common
{
	[AttributeUsage(AttributeTargets.All)]
	public class DebugOnlyAttribute : Attribute
	{

	}
}
