// Stand-in for UnityScript's runtime library, not the library: the growing Array and the parse
// helpers that the converted scripts call.
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items = new List<object>();

		/// <summary>Setting past the end grows the array.</summary>
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}
		public int length { get { return items.Count; } }
		public void Clear() { items.Clear(); }
		public override string ToString() { return string.Join(",", items); }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }
		public static float parseFloat(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
	}
}
