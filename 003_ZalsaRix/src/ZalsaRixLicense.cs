/*
 * Turns a license name, matched in any letter case and with or without its hyphen, into a license
 * enum value or into a title string read from the project's resources. A second title lookup takes
 * the enum instead, and the two lookups return the same title for matching names and values.
 * Unknown input gives an empty title but makes the name parser throw.
 */
using System;
using System.Globalization;
using System.Resources;
using ZalsaRix.Properties;

namespace ZalsaRix
{
    public static class ZalsaRixLicense
    {
        public static string GetLicenseTitle(string name)
        {
            // Invariant upper-casing lets "exs-fl" match "EXS-FL" whatever the current culture is,
            // and a null name throws here.
            switch (name.ToUpper(CultureInfo.InvariantCulture))
            {
                case "EXS-FL":
                case "EXSFL":
                    return Resources.EXSFL;
                case "EXS-OSL":
                case "EXSOSL":
                    return Resources.EXSOSL;
                case "EXS-CL":
                case "EXSCL":
                    return Resources.EXSCL;
                default:
                    return string.Empty;
            }
        }

        public static string GetLicenseTitle(ZalsaRixLicenses license)
        {
            switch (license)
            {
                case ZalsaRixLicenses.Free:
                    return Resources.EXSFL;
                case ZalsaRixLicenses.OpenSource:
                    return Resources.EXSOSL;
                case ZalsaRixLicenses.Commercial:
                    return Resources.EXSCL;
                // Reached only for values outside the three members, such as (ZalsaRixLicenses)5.
                default:
                    return string.Empty;
            }
        }

        public static ZalsaRixLicenses GetLicense(string name)
        {
            switch (name.ToUpper(CultureInfo.InvariantCulture))
            {
                case "EXS-FL":
                case "EXSFL":
                    return ZalsaRixLicenses.Free;
                case "EXS-OSL":
                case "EXSOSL":
                    return ZalsaRixLicenses.OpenSource;
                case "EXS-CL":
                case "EXSCL":
                    return ZalsaRixLicenses.Commercial;
                default:
                    // An unknown name is an error here, while the title lookup returns an empty
                    // string for it.
                    throw new FormatException("License name is incorrect");
            }
        }

    }

    public enum ZalsaRixLicenses
    {
        Free,
        OpenSource,
        Commercial
    }
}
