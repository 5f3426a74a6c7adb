using System.Collections.Generic;
using UnityEngine;

namespace TelraTia.Extensions
{
	/// <summary>
	/// Extensions of the view parameters and of transforms.
	/// </summary>
	public static class Extensions
	{
		/// <summary>
		/// Whether the parameters hold the value under the key; false for no parameters.
		/// </summary>
		public static bool ValueEquals(this Dictionary<string, object> parameters, string key, object value)
		{
			object found;
			return parameters != null && parameters.TryGetValue(key, out found) && Equals(found, value);
		}

		/// <summary>
		/// Puts the transform at its parent's origin, unrotated, at scale 1.
		/// </summary>
		public static void ResetLocalValues(this Transform transform)
		{
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			transform.localScale = Vector3.one;
		}
	}
}
