/*
 * Stores a URL given at construction alongside a fixed map from status-code strings to TOKEN_CODE
 * values.
 */
using System.Json;
using Newtonsoft.Json;

namespace Raldano.Common.Control
{
	public class TokenLoader
	{
		private string url;
		/// <summary>
		/// Keys are strings, so a numeric code has to be turned into its text before a lookup.
		/// </summary>
		private GenericHashTable<string, TOKEN_CODE> mapping = new GenericHashTable<string, TOKEN_CODE>{
			{ "S_100", TOKEN_CODE.OK },
			{ "S_228", TOKEN_CODE.INPUT_FIELD_NON_VALID },
			{ "S_200", TOKEN_CODE.ERROR },
			{ "S_242", TOKEN_CODE.APPLE_ERROR },

			{ "21000", TOKEN_CODE.JSON_ERROR },
			{ "21002", TOKEN_CODE.DATA_MALFORMED },
			{ "21003", TOKEN_CODE.COULD_NOT_AUTH },
			{ "21004", TOKEN_CODE.WRONG_SHARED_SECRET },
			{ "21005", TOKEN_CODE.SERVER_NOT_AVAILABLE },
			{ "21006", TOKEN_CODE.SUBS_VALID_BUT_EXPIRED },
			{ "21007", TOKEN_CODE.SANDBOX_SENT_TO_PROD },
			{ "21008", TOKEN_CODE.PROD_SENT_TO_SANDBOX }
		};
		public TokenLoader (string url)
		{
			this.url = url;
		}
		
	}
}
