using System;

namespace ObreVik
{
	/// <summary>
	/// Should be used by team for annotate non-internal type members.
	/// Marked elements are considered used, see also <see cref="UsedImplicitlyAttribute"/>
	/// </summary>
	[MeansImplicitUse]
	public sealed class PublicAPIAttribute : Attribute
	{
		public PublicAPIAttribute()
		{
		}

		public PublicAPIAttribute([NotNull] string comment)
		{
			Comment = comment;
		}

		/// <summary>
		/// Null when the parameterless constructor is used.
		/// </summary>
		[NotNull]
		public string Comment { get; private set; }
	}
}
