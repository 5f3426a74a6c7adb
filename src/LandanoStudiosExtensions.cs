using UnityEngine;

namespace LandanoStudios.Extensions
{
	/// <summary>
	/// Extensions of transforms.
	/// </summary>
	public static class Extensions
	{
		/// <summary>
		/// Sets the z of the local position, keeping x and y.
		/// </summary>
		public static void localPositionZ(this Transform transform, float z)
		{
			Vector3 position = transform.localPosition;
			position.z = z;
			transform.localPosition = position;
		}
	}
}
