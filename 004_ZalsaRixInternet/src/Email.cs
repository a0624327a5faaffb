namespace ZalsaRix.Internet
{
	/// <summary>
	/// Defines valid Email ddresses used by our company
	/// </summary>
	public static class Email
	{
		/// <summary>
		/// Returns our Info email address
		/// </summary>
		/// <value>
		/// The Info email address
		/// </value>
		public static string Info
		{
			// Every address is built from ZalsaRixInternet.ZalsaRixDomain on each read, so changing
			// that one value moves all mailboxes together.
			get { return "info@" + ZalsaRixInternet.ZalsaRixDomain; }
		}

		/// <summary>
		/// Returns our support email address
		/// </summary>
		/// <value>
		/// The support email
		/// </value>
		public static string Support
		{
			get { return "support@" + ZalsaRixInternet.ZalsaRixDomain; }
		}

		/// <summary>
		/// Returns our personaly work email which is used for professional issues
		/// </summary>
		/// <value>
		/// The personal work email address
		/// </value>
		public static string Sydanex
		{
			// Same pattern as Info and Support; only the local part differs.
			get { return "sydanex@" + ZalsaRixInternet.ZalsaRixDomain; }
		}
	}
}
