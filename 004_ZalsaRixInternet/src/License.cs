using System;

namespace ZalsaRix.Internet
{
    #region [Class: License]

	/// <summary>
	///		Internet licenses establishment.
	/// </summary>
    public static class License
    {
        #region [ Properties ]

		/// <summary>
		///		Gets the URI where the licenses are.
		/// </summary>
		/// <value>
		///		<para>The URI where the license are.</para>
		/// </value>
		public static Uri LicensesUri
		{
			get
			{
				// The trailing slash matters: relative resolution keeps "licenses/" as a folder,
				// so file names join inside it rather than replacing the last segment.
				return new Uri(WebSite.ZalsaRixUri, "licenses/");
			}
		}

        #endregion

        #region [ Methods ]

		/// <summary>
		///		Gets the license URI.
		/// </summary>
		/// <param name="license">
		///		<para>License</para>
		/// </param>
		/// <returns>
		///		<para>The license URI.</para>
		/// </returns>
		public static Uri GetLicenseUri(ZalsaRixLicenses license)
		{
			string fileName = string.Empty;

			switch (license)
			{
				case ZalsaRixLicenses.Free:
					fileName = "exsfl.html";
					break;
				case ZalsaRixLicenses.OpenSource:
					fileName = "exsosl.html";
					break;
				case ZalsaRixLicenses.Commercial:
					fileName = "exscl.html";
					break;
			}

			// An enum value outside the three cases leaves fileName empty, so the result is
			// LicensesUri itself, the folder address.
			return new Uri(LicensesUri, fileName);
		}

        #endregion
    }

    #endregion
}
