namespace GalreLia.Utilities
{
	/// <summary>
	/// Helper class for arithmetic on nullable values
	/// </summary>
	public class NullableUtils
	{
		/// <summary>
		/// Adds two nullable values, a missing value counts as 0
		/// </summary>
		/// <returns>sum or null if both values are missing</returns>
		public static double? Add(double? a, double? b) {
			// Null is returned only when both inputs are missing, e.g. Add(null, 2.5) is 2.5 but
			// Add(null, null) stays null.
			if(a.HasValue || b.HasValue)
				return (a.HasValue ? a.Value : 0d) + (b.HasValue ? b.Value : 0d);
			return null;
		}

		/// <summary>
		/// Subtracts two nullable values, a missing value counts as 0
		/// </summary>
		/// <returns>difference or null if both values are missing</returns>
		public static double? Subtract(double? a, double? b) {
			// Same rule as Add: Subtract(null, 3) gives -3, while Subtract(null, null) stays null.
			if(a.HasValue || b.HasValue)
				return (a.HasValue ? a.Value : 0d) - (b.HasValue ? b.Value : 0d);
			return null;
		}
	}
}
