/*
 * Wraps a list of drives in event arguments and reads attributes from enum members by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DortaVo
{
	public class DriveConnectionEventArgs : EventArgs
	{
		private readonly List<DriveInfo> _drives;

		/// <summary>
		/// Each read returns a fresh copy, so changes by a caller leave the stored list alone.
		/// </summary>
		public List<DriveInfo> Drives => _drives.ToList();

		public DriveConnectionEventArgs(List<DriveInfo> drives) => _drives = drives;
	}

	public class EnumHelper
	{
		public static IEnumerable<T> GetElements<T>() => Enum.GetValues(typeof(T)).Cast<T>();

		public static TAttribute GetAttribute<TEnum, TAttribute>(TEnum enumValue) where TAttribute : Attribute
		{
			var enumType = typeof(TEnum);

			// Looks the member up by the value's name; a combined or undefined value has no such
			// member, so null is returned.
			var memInfo = enumType.GetMember(enumValue.ToString()).FirstOrDefault(m => m.DeclaringType == enumType);

			return memInfo?.GetCustomAttribute<TAttribute>(false);
		}

		public static bool HasAttribute<TEnum, TAttribute>(TEnum enumValue) where TAttribute : Attribute
		{
			var enumType = typeof(TEnum);

			var memInfo = enumType.GetMember(enumValue.ToString()).FirstOrDefault(m => m.DeclaringType == enumType);

			// Gives false where GetAttribute would give null.
			return memInfo?.GetCustomAttribute<TAttribute>(false) != null;
		}
	}
}
