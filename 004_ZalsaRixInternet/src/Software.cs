using System;

namespace ZalsaRix.Internet
{
	/// <summary>
	/// Represents our Software related information
	/// </summary>
	public static class Software
	{
		/// <summary>
		/// Gets our hopepage and redirector Uri which can direct to the spacific page using symbol name.
		/// </summary>
		/// <value>
		/// The ZalsaRix Software Home Page
		/// </value>
		public static Uri HomePageUri { get { return new Uri(WebSite.ZalsaRixUri, "software/index.php"); } }

		/// <summary>
		/// Gets the ZalsaRix Software repository URI.
		/// </summary>
		/// <value>
		/// The ZalsaRix Software repository URI.
		/// </value>
		public static Uri SoftwareRepositoryUri { get { return new Uri(WebSite.ZalsaRixUri, "software/software.xml"); } }

		/// <summary>
		/// Computes the redirector URI by having a Software Name.
		/// </summary>
		/// <param name="softwareName">Name of the software.</param>
		/// <returns>
		/// The redirector URI
		/// </returns>
		public static Uri GetRedirectorUri(string softwareName)
		{
			// The builder keeps the home page path and replaces only the query string.
			UriBuilder builder = new UriBuilder(HomePageUri);
			// The name is escaped, so characters such as "&" stay part of it; an empty name gives
			// "software=".
			builder.Query = "software=" + Uri.EscapeDataString(softwareName);
			return builder.Uri;
		}

		/// <summary>
		/// Gets the software repository URI.
		/// </summary>
		/// <returns>
		/// The software repository URI.
		/// </returns>
		public static Uri GetSoftwareRepositoryUri()
		{
			// A fresh Uri is built on every call, so callers never share one instance.
			return SoftwareRepositoryUri;
		}

	}
}
