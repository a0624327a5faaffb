using System;

namespace ZalsaRix.Internet
{
	/// <summary>
	/// This class contains information abut our social network accounts
	/// </summary>
	public static class SocialNetworks
	{
		/// <summary>
		/// Gets the Uri to our facebook page
		/// </summary>
		/// <value>
		/// The facebook.
		/// </value>
		public static Uri Facebook { get { return new Uri("https://www.facebook.com/ZalsaRix"); } }
		/// <summary>
		/// Gets the G+ page uri.
		/// </summary>
		/// <value>
		/// The google plus.
		/// </value>
		public static Uri GooglePlus { get { return new Uri("https://plus.google.com/+Zalsarix"); } }
		/// <summary>
		/// Gets the Uri to out twitter account
		/// </summary>
		/// <value>
		/// The twitter.
		/// </value>
		public static Uri Twitter { get { return new Uri("https://twitter.com/ZalsaRix"); } }
		/// <summary>
		/// Gets the Uri to our Linkedin page
		/// </summary>
		/// <value>
		/// The linkedin.
		/// </value>
		public static Uri Linkedin { get { return new Uri("https://www.linkedin.com/company/zalsarix"); } }

	}
}
