using System;

namespace ZalsaRix.Internet
{
	/// <summary>
	/// Represents our websites asset such as normal site or the blog.
	/// </summary>
	public static class WebSite
	{
		/// <summary>
		/// Gets the zalsarix domain.
		/// </summary>
		/// <value>
		/// The zalsarix domain.
		/// </value>
		public static string ZalsaRixDomain
		{
			get { return ZalsaRixInternet.ZalsaRixDomain; }
		}

		/// <summary>
		/// Gets the zalsarix URI.
		/// </summary>
		/// <value>
		/// The zalsarix URI.
		/// </value>
		public static Uri ZalsaRixUri
		{
			// A Uri is built again on each read; Software resolves its relative paths against this
			// base, so a path added here changes those addresses.
			get { return new Uri("http://www." + ZalsaRixDomain, UriKind.Absolute); }
		}

		/// <summary>
		/// Gets the zalsarix blog URI.
		/// </summary>
		/// <value>
		/// The zalsarix blog URI.
		/// </value>
		public static Uri ZalsaRixBlogUri
		{
			// Uses http and a subdomain of the same domain, so the domain value must stay a bare
			// host name without a scheme.
			get { return new Uri("http://blog." + ZalsaRixDomain, UriKind.Absolute); }
		}

		/// <summary>
		/// Gets the sydanex URI.
		/// </summary>
		/// <value>
		/// The sydanex.
		/// </value>
		public static Uri SydanexUri
		{
			get { return new Uri("http://sydanex." + ZalsaRixDomain, UriKind.Absolute); }
		}
	}
}
