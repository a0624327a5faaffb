/*
 * Checks and cleans user text against fixed character rules picked by RegexRule. Most patterns are
 * negated character classes listing what is allowed, so a match means a forbidden character is
 * present: IsMatch inverts that result, and Replace rewrites each forbidden character. Email
 * instead uses a positive pattern, and Url is checked by Uri rather than by a pattern. All
 * patterns are built once in the constructor, and both methods pick them by rule.
 */
using System;
using System.Text.RegularExpressions;

namespace DynamixAdmin.Kernel
{
    public class RegexProvider
    {
        /// <summary>
        /// Each field holds one pattern built in the constructor and shared by IsMatch and Replace;
        /// Description and PageName reuse another rule's field.
        /// </summary>
        private Regex regexTitle, regexName, regexMessage, regexEmail, regexUrl;
        private Regex regexNormal, regexUsername, regexContentFileName, regexContentText, regexContentTextAndLine,
            regexMenuTitle, regexAZaz09Space, regexPassword;
        
        public RegexProvider()
        {
            regexName = new Regex(@"[^a-zA-Z0-9\s-_]");
            regexTitle = new Regex(@"[^\w\s\.-]");
            regexMessage = new Regex(@"[^\w\s\.\,\!\=\+\?\*\;\:\'@-]");
            // In .NET, \w covers letters and digits of any script plus underscore, so Normal
            // accepts "Café 12:30" while AZaz09Space rejects its "é" and ":".
            regexNormal = new Regex(@"[^\w \.:-]");
            regexUsername = new Regex(@"[^a-zA-Z0-9_\.-]");
            // Page and post names go into addresses, so only ASCII letters, digits, '-' and '_'.
            regexContentFileName = new Regex(@"[^a-zA-Z0-9_-]");
            regexContentText = new Regex(@"[^\w \.\!\?\:\;\'""\(\)&/@\+-]");
            regexContentTextAndLine = new Regex(@"[^\w \r\n\.\,\!\?\:\;\'""\(\)&/@\+-]");
            regexMenuTitle = new Regex(@"[^\w \.\,\!\?\:\'&\(\)-]");
            regexAZaz09Space = new Regex(@"[^A-Za-z0-9 ]");
            // Password allows letters of any script, decimal digits and spaces only; unlike \w it
            // has no underscore, so "pass_word1" fails.
            regexPassword = new Regex(@"[^\p{L}\p{Nd} ]");
            // Email and Url are positive patterns. Email is anchored, so the whole input must be
            // one address; Url has no anchors.
            regexEmail = new Regex(@"^[0-9a-zA-Z]([-\w\.\+]*[0-9a-zA-Z])?@(([0-9a-zA-Z]([-\w]*[0-9a-zA-Z])?\.)+[a-zA-Z]{2,})$");
            regexUrl = new Regex(@"(http|https)://([0-9a-zA-Z]\.)*([0-9a-zA-Z][-\w]*[0-9a-zA-Z])+([\.][a-zA-Z]{2,6})*");
        }

        public bool IsMatch(string input, RegexRule rule)
        {
            // A negated pattern finds nothing in an empty string, so empty input passes every such
            // rule, and a rule with no case leaves this false. Example: "john.doe!" under Username
            // matches on '!', so the result is false.
            bool result = false;
            switch (rule)
            {
                case RegexRule.Name: result = !regexName.IsMatch(input); break;
                case RegexRule.Title: result = !regexTitle.IsMatch(input); break;
                case RegexRule.Message: result = !regexMessage.IsMatch(input); break;
                // Description takes the message's characters, line breaks included.
                case RegexRule.Description: result = !regexMessage.IsMatch(input); break;
                case RegexRule.Normal: result = !regexNormal.IsMatch(input); break;
                case RegexRule.Username: result = !regexUsername.IsMatch(input); break;
                case RegexRule.ContentFileName: result = !regexContentFileName.IsMatch(input); break;
                // A link to a page names one of the pages, whose names pass ContentFileName.
                case RegexRule.PageName: result = !regexContentFileName.IsMatch(input); break;
                case RegexRule.ContentText: result = !regexContentText.IsMatch(input); break;
                case RegexRule.ContentTextAndLine: result = !regexContentTextAndLine.IsMatch(input); break;
                case RegexRule.MenuTitle: result = !regexMenuTitle.IsMatch(input); break;
                case RegexRule.AZaz09Space: result = !regexAZaz09Space.IsMatch(input); break;
                case RegexRule.Password: result = !regexPassword.IsMatch(input); break;
                case RegexRule.Email: result = regexEmail.IsMatch(input); break;
                // Url needs an absolute URI that Uri.IsWellFormedUriString accepts, so a bare host
                // name without a scheme fails.
                case RegexRule.Url: result = Uri.IsWellFormedUriString(input, UriKind.Absolute); break;
            }
            return result;
        }

        /// <summary>
        /// Email, Url and PageName can't be cleaned. With the default empty replacement, every
        /// forbidden character is deleted.
        /// </summary>
        public string Replace(string input, RegexRule rule, string replace = "")
        {
            // A rule with no case returns this empty string. Example: Replace("john.doe!",
            // Username) gives "john.doe", and with replace "_" it gives "john.doe_".
            string result = "";
            switch (rule)
            {
                case RegexRule.Name: result = regexName.Replace(input, replace); break;
                case RegexRule.Title: result = regexTitle.Replace(input, replace); break;
                case RegexRule.Message: result = regexMessage.Replace(input, replace); break;
                case RegexRule.Description: result = regexMessage.Replace(input, replace); break;
                case RegexRule.Normal: result = regexNormal.Replace(input, replace); break;
                case RegexRule.Username: result = regexUsername.Replace(input, replace); break;
                case RegexRule.ContentFileName: result = regexContentFileName.Replace(input, replace); break;
                case RegexRule.ContentText: result = regexContentText.Replace(input, replace); break;
                case RegexRule.ContentTextAndLine: result = regexContentTextAndLine.Replace(input, replace); break;
                case RegexRule.MenuTitle: result = regexMenuTitle.Replace(input, replace); break;
                case RegexRule.AZaz09Space: result = regexAZaz09Space.Replace(input, replace); break;
                case RegexRule.Password: result = regexPassword.Replace(input, replace); break;
                case RegexRule.Email: throw new ArgumentException("Can't replace email");
                case RegexRule.Url: throw new ArgumentException("Can't replace url");
            }
            return result;
        }

        /// <summary>
        /// Picks the pattern for IsMatch and Replace; Email and Url only work with IsMatch, since
        /// Replace throws ArgumentException for both.
        /// </summary>
        public enum RegexRule
        {
            Name, Title, Message, Email, Url,
            Normal, Description, Username, ContentFileName, ContentText, ContentTextAndLine, MenuTitle, PageName, AZaz09Space, Password
        }
    }
}
