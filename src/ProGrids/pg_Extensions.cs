using UnityEngine;

namespace ProGrids
{
	/// <summary>
	/// Axis masking and snap unit helpers.
	/// </summary>
	public static class pg_Enum
	{
		/// <summary>
		/// Masks a vector along an axis designated by the input Axis.
		/// e.g: InverseAxisMask(Vector3(3,3,3), Axis.X) returns Vector3(0,3,3);
		/// </summary>
		public static Vector3 InverseAxisMask(Vector3 v, Axis axis)
		{
			// Negative axes clear the same component as their positive axes. Any other Axis value
			// returns v unchanged.
			switch(axis)
			{
				case Axis.X:
				case Axis.NegX:
					return Vector3.Scale(v, new Vector3(0, 1, 1));
				case Axis.Y:
				case Axis.NegY:
					return Vector3.Scale(v, new Vector3(1, 0, 1));
				case Axis.Z:
				case Axis.NegZ:
					return Vector3.Scale(v, new Vector3(1, 1, 0));
				default:
					return v;
			}
		}

		/// <summary>
		/// Masks a vector along an axis designated by the input Axis.
		/// e.g: AxisMask(new Vector3(3,3,3), Axis.X) returns new Vector3(3,0,0);
		/// </summary>
		/// <param name="v">Vector to mask.</param>
		/// <param name="axis">Axis to mask.</param>
		public static Vector3 AxisMask(Vector3 v, Axis axis)
		{
			// Keeps only the component on the given axis, ignoring its sign, so NegY behaves like
			// Y. Unlisted values return v as is.
			switch(axis)
			{
				case Axis.X:
				case Axis.NegX:
					return Vector3.Scale(v, new Vector3(1, 0, 0));
				case Axis.Y:
				case Axis.NegY:
					return Vector3.Scale(v, new Vector3(0, 1, 0));
				case Axis.Z:
				case Axis.NegZ:
					return Vector3.Scale(v, new Vector3(0, 0, 1));
			}

			return v;
		}


		/// <summary>
		/// Returns the linear metric unit value for an input SnapUnit.
		/// </summary>
		public static float SnapUnitValue(SnapUnit su)
		{
			// Returns meters per unit, e.g. Foot gives .3048, so a 10 foot step is 3.048 m.
			// Unlisted units fall back to 1.
			switch(su)
			{
				case SnapUnit.Meter:
					return 1f;

				case SnapUnit.Centimeter:
					return .01f;

				case SnapUnit.Millimeter:
					return .001f;

				case SnapUnit.Inch:
					return .025399987f;

				case SnapUnit.Foot:
					return .3048f;

				case SnapUnit.Yard:
					return .9144f;

				case SnapUnit.Parsec:
					return 5f;
			}
			return 1f;
		}
		
	}

	[System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = false)]
	public class ProGridsNoSnapAttribute : System.Attribute
	{}

	[System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = false)]
	public class ProGridsConditionalSnapAttribute : System.Attribute
	{}

	/// <summary>
	/// Extensions for containers and standard Unity classes.
	/// </summary>
	public static class PGExtensions
	{
		/// <summary>
		/// Does input Transform[] contain t?
		/// </summary>
		public static bool Contains(this Transform[] t_arr, Transform t)
		{
			// Linear scan using Unity's == on Transform. A null t_arr throws before the loop.
			for(int i = 0; i < t_arr.Length; i++)
				if(t_arr[i] == t) return true;
			return false;

		}

		/// <summary>
		/// Adds the three components, e.g. (1, 2, 3) gives 6.
		/// </summary>
		public static float Sum(this Vector3 v)
		{
			return v[0] + v[1] + v[2];
		}

		/// <summary>
		/// True only when x and y fall in the 0..1 viewport range and the point is not behind the
		/// camera. The far clip plane is not checked.
		/// </summary>
		public static bool InFrustum(this UnityEngine.Camera cam, Vector3 point)
		{
			Vector3 v = cam.WorldToViewportPoint(point);
			return (v.x >= 0f && v.x <= 1 && v.y >= 0f && v.y <= 1f && v.z >= 0f);
		}
	}
}
