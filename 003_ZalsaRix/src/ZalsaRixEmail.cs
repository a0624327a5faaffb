namespace ZalsaRix
{
    /// <summary>
    /// Specifies the email account.
    /// </summary>
    public enum ZalsaRixEmail
    {
        /// <summary>
        /// Each member maps to a mailbox name in EmailUrl; a new one needs a case there.
        /// </summary>
        Info,
        Support,
        Projects,
        Sydanex
    }
}
