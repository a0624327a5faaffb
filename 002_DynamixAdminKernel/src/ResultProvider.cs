/*
 * Turns a response string into an XDocument and records what went wrong as a numbered
 * ReactionException. PerformResult runs RetrieveParseResult, which checks the header, the XML and
 * the root name, then CheckResultStatus, which reads the root's Status. The element accessors read
 * Result, so call them only after a successful parse, and test the two flags, since Exception
 * keeps its last value after a later success.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace DynamixAdmin.Kernel
{
    public class ResultProvider
    {
        public ResultProvider()
        {
            ResultHasError = false;
            ResultHasFailed = false;
            Result = null;
        }

        public XDocument Result { get; set; }
        public bool ResultHasError { get; set; }
        public bool ResultHasFailed { get; set; }
        public ReactionException Exception { get; set; }

        /// <summary>
        /// Any string that does not start with exactly this UTF-8 XML declaration, spaces included,
        /// gets error 1000. A parse failure gets 1001, and a root other than
        /// FenvevelDynamixResponse gets 1002.
        /// </summary>
        public void RetrieveParseResult(string strResult)
        {
            // Clears the last parse so a failed call never leaves an earlier document in Result.
            ResultHasError = false;
            Result = null;

            XDocument doc;
            // Leading whitespace before the declaration also fails this check.
            bool xml_header = strResult.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");

            if (!xml_header) 
            {
                ResultHasError = true;
                Exception = new ReactionException(1000);
            }
            else
            {
                try
                {
                    doc = XDocument.Parse(strResult);
                }
                catch
                {
                    ResultHasError = true;
                    Exception = new ReactionException(1001);
                    return;
                }
                // LocalName ignores any namespace on the root.
                bool dynamix_node = doc.Root.Name.LocalName.Equals("FenvevelDynamixResponse", StringComparison.InvariantCulture);
                if (!dynamix_node)
                {
                    ResultHasError = true;
                    Exception = new ReactionException(1002);
                }
                else
                {
                    Result = doc;
                }
            }
        }

        public void CheckResultStatus()
        {
            // The test ignores case, so "failed" and "Failed" both count, and any other value
            // counts as success. A missing Status, Error or Message, or a non-numeric Error,
            // throws instead of setting the flag.
            if (Result.Root.Attribute("Status").Value.ToUpper() == "FAILED")
            {
                ResultHasFailed = true;
                Exception = new ReactionException(int.Parse(Result.Root.Element("Error").Value), Result.Root.Element("Message").Value);
            }
            else
            { 
                ResultHasFailed = false; 
            }
        }

        public bool PerformResult(string result)
        {
            RetrieveParseResult(result);
            if (ResultHasError) return false;
            CheckResultStatus();
            if (ResultHasFailed) return false;
            return true;
        }

        public XElement RootElement
        {
            get
            {
                // Throws NullReferenceException while Result is null, as after any parse error.
                return Result.Root;
            }
        }

        public IEnumerable<XElement> GetElements()
        {
            return RootElement.Elements();
        }

        public IEnumerable<XElement> GetElements(string name)
        {
            return RootElement.Elements(name);
        }

        public XElement GetElement(string name)
        {
            return RootElement.Element(name);
        }

        public string GetElementValue(string name)
        {
            // GetElement returns null for a missing direct child of the root, so this then throws.
            return GetElement(name).Value;
        }
    }
}
