using System;
using System.Text.RegularExpressions;

namespace DynamixAdmin.Kernel
{
    public class RegexProvider
    {
        private Regex regexTitle, regexName, regexMessage, regexEmail, regexUrl;
        
        public RegexProvider()
        {
            // These patterns match forbidden characters, so a match means the input is rejected.
            // IsMatch negates them and Replace strips them.
            regexName = new Regex(@"[^a-zA-Z0-9\s-_]");
            regexTitle = new Regex(@"[^\w\s\.-]");
            regexMessage = new Regex(@"[^\w\s\.\,\!\=\+\?\*\;\:\'@-]");
            // Email and Url are positive patterns with no anchors, so a valid address anywhere
            // inside the input is enough for a match.
            regexEmail = new Regex(@"([0-9a-zA-Z][-\w]*[0-9a-zA-Z])+@(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,6})");
            regexUrl = new Regex(@"(http|https)://([0-9a-zA-Z]\.)*([0-9a-zA-Z][-\w]*[0-9a-zA-Z])+([\.][a-zA-Z]{2,6})*");
        }

        public bool IsMatch(string input, RegexRule rule)
        {
            bool result = false;
            switch (rule)
            {
                case RegexRule.Name: result = !regexName.IsMatch(input); break;
                case RegexRule.Title: result = !regexTitle.IsMatch(input); break;
                case RegexRule.Message: result = !regexMessage.IsMatch(input); break;
                case RegexRule.Email: result = regexEmail.IsMatch(input); break;
                // The Url rule checks with Uri.IsWellFormedUriString instead of regexUrl, and
                // regexUrl is never used.
                case RegexRule.Url: result = Uri.IsWellFormedUriString(input, UriKind.Absolute); break;
            }
            return result;
        }

        /// <summary>
        /// Only Name, Title and Message can be cleaned. With the default empty replacement, every
        /// forbidden character is deleted.
        /// </summary>
        public string Replace(string input, RegexRule rule, string replace = "")
        {
            string result = "";
            switch (rule)
            {
                case RegexRule.Name: result = regexName.Replace(input, replace); break;
                case RegexRule.Title: result = regexTitle.Replace(input, replace); break;
                case RegexRule.Message: result = regexMessage.Replace(input, replace); break;
                case RegexRule.Email: throw new ArgumentException("Can't replace email");
                case RegexRule.Url: throw new ArgumentException("Can't replace url");
            }
            return result;
        }

        public enum RegexRule
        {
            Name, Title, Message, Email, Url
        }
    }
}
