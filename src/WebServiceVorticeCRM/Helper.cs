/*
 * Supplies the access token, read once from the VorticeCrmToken setting and returned unchanged by
 * every GetToken call, and the fixed list of event codes offered to callers.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Http;
using ObsaRa.WebServiceVorticeCRM.V3;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;

namespace ObsaRa.WebServiceVorticeCRM
{
	public class Authentication
	{
		private AccessToken _tokenCache;
		
		public Authentication(NameValueCollection appSettings)
		{
			_tokenCache = new AccessToken()
			{
				token = appSettings.Get("VorticeCrmToken")
			};
		}
		public string GetToken()
		{
			return _tokenCache.token;
		}
	}

	public class AccessToken
	{
		public string token { get; set; }
	}

	public static class Helper
	{
		public static List<string> CodigoEventoList()
		{
			// A new list is built on each call, so a caller that edits it does not change what
			// other callers get.
			return new List<string>() {"RECLAMAÇÃO","SOLICITAÇÃO","SUGESTÃO DE MELHORIA"};
		}
	}
}
