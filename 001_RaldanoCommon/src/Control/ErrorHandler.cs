/*
 * Checks a caught exception for an HTTP 503 response with no length and no content type. When it
 * finds one, it sets a public flag and has AppLogic show the no-backend message.
 */
using System;
using System.Net;

namespace Raldano.Common.Control
{
	public class ErrorHandler
	{
		public bool isServiceUnavailable;

		public ErrorHandler ()
		{
		}

		public void HandleError(string aClass, String methodName, Exception e)
		{
			// Reset on each call, so the flag reflects only the latest exception.
			isServiceUnavailable = false;

			if (e is WebException) {
				using(HttpWebResponse resp = (e as WebException).Response as HttpWebResponse) {

					//If the response is Service Unavailable
					if(resp != null)
					if(resp.StatusCode == HttpStatusCode.ServiceUnavailable &&
					   resp.ContentLength == -1 && 
					   string.IsNullOrEmpty(resp.ContentType))
					{
						isServiceUnavailable = true;
						AppLogic.Instance.ShowNoBackEndMessage();
					}			
				}
			}
		}
	}
}
