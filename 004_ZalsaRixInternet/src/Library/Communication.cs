using System;
using System.IO;
using System.Net;

namespace ZalsaRix.Internet.Library
{
	/// <summary>
	/// This class implements server request
	/// </summary>
	public class Communication
	{
		/// <summary>
		/// Server Uri
		/// </summary>
		private Uri uriRequest;

		/// <summary>
		/// Initializes a new instance of the <see cref="Communication"/> class.
		/// </summary>
		/// <param name="address">The address.</param>
		public Communication(Uri address)
		{
			uriRequest = address;
		}

		/// <summary>
		/// Try to request server and get response
		/// </summary>
		/// <returns>
		/// Respones data
		/// </returns>
		public CommunicationResult Connect()
		{
			// The "as" cast yields null for a non-HTTP scheme, and the property sets below would
			// then throw before any result object is returned.
			HttpWebRequest request = WebRequest.Create(uriRequest) as HttpWebRequest;
			request.Method = "GET";
			request.ContentType = "text/plain";
			request.UserAgent = "ZalsaRix Internet Library";

			HttpWebResponse response = null;
			try
			{
				// GetResponse throws on HTTP error statuses too, so a 404 or 500 arrives here as
				// an error result, not as response text.
				response = request.GetResponse() as HttpWebResponse;
			}
			catch (Exception ex)
			{
				// Data is empty rather than null on failure, so callers can read it without a null
				// check but must test HasError.
				return new CommunicationResult() { HasError = true, Exception = ex, Data = string.Empty };
			}

			StreamReader streamReader = null;
			String responseString = "";
			try
			{
				// The reader and response are both closed in the finally block even when this
				// return path runs.
				streamReader = new StreamReader(response.GetResponseStream());
				responseString = streamReader.ReadToEnd();
			}
			catch (Exception ex)
			{
				return new CommunicationResult() { HasError = true, Exception = ex, Data = string.Empty };
			}
			finally
			{
				if (response != null)
					response.Close();
				if (streamReader != null)
					streamReader.Close();
			}
			// Reached only after a full read succeeded; an empty body still gives HasError false.
			return new CommunicationResult() { HasError = false, Exception = null, Data = responseString };
		}
	}

	/// <summary>
	/// This class defined the result of the server connecting
	/// </summary>
	public class CommunicationResult
	{
		/// <summary>
		/// Gets or sets a value indicating whether this instance has error.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance has error; otherwise, <c>false</c>.
		/// </value>
		public bool HasError { get; set; }
		/// <summary>
		/// If we face an error this property will refer to Exception class
		/// </summary>
		public Exception Exception { get; set; }
		/// <summary>
		/// This property containes response data if and only if there is no error
		/// </summary>
		public string Data { get; set; }
	}
}
