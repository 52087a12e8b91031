/*
 * Client for the CRM HTTP endpoints. Each public method builds a URL from the configured base URL
 * plus a fixed path, serializes its argument with shared compact, null-skipping JSON settings, and
 * sends everything through Post. The view methods then read the reply body and deserialize it into
 * typed rows, while the import methods return the raw response for Edicao to parse.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using ObsaRa.Infrastructure;
using ObsaRa.Model.V3;
using Newtonsoft.Json;

namespace ObsaRa.WebServiceVorticeCRM.V3
{
	public class API
	{
		private readonly string _BaseUrl;
		private const string _impPessoa = "/api/crm/imp/pessoa";
		private const string _impEvento = "/api/crm/imp/evento";

		private const string _view = "/api/crm/view";
		private Authentication _authentication;

		private readonly JsonSerializerSettings _serializerSettings;

		public API(NameValueCollection appSettings)
		{
			_BaseUrl = appSettings.Get("VorticeCrmBaseUrl");
			_authentication = new Authentication(appSettings);
			// Ignoring nulls lets one parameter class carry several optional filters, since unset
			// ones never reach the request body.
			_serializerSettings = new JsonSerializerSettings
			{
				Formatting = Newtonsoft.Json.Formatting.None,
				NullValueHandling = NullValueHandling.Ignore
			};
		}

		protected HttpResponseMessage Post(Uri requestUri, string bodyContent)
		{
			HttpResponseMessage httpResponse;
			using (var httpClient = new HttpClient())
			{
				// The token goes into Authorization as configured, with no scheme prefix added. A
				// fresh HttpClient is created and disposed for each request.
				httpClient.DefaultRequestHeaders.Add("Authorization", _authentication.GetToken());
				if (string.IsNullOrEmpty(bodyContent))
				{
					httpResponse = httpClient.PostAsync(requestUri, null).Result;
				}
				else
				{
					var content = new StringContent(bodyContent, Encoding.UTF8, "application/json");
					httpResponse = httpClient.PostAsync(requestUri, content).Result;
				}
				if (!httpResponse.IsSuccessStatusCode)
				{
					// Any non-2xx status becomes a plain Exception carrying the code and reason,
					// e.g. '401-Unauthorized', so callers never receive the failed response.
					throw new Exception($"{(int)httpResponse.StatusCode}-{httpResponse.ReasonPhrase}");
				}
			}
			return httpResponse;
		}

		public HttpResponseMessage ImpPessoa(Pessoa pessoa)
		{
			var uriBuilder = new UriBuilder(_BaseUrl + _impPessoa);
			return Post(uriBuilder.Uri, JsonConvert.SerializeObject(pessoa, _serializerSettings));
		}

		public HttpResponseMessage ImpEvento(Evento evento)
		{
			var uriBuilder = new UriBuilder(_BaseUrl + _impEvento);
			return Post(uriBuilder.Uri, JsonConvert.SerializeObject(evento, _serializerSettings));
		}

		public HttpResponseMessage View(string nomeView, string where)
		{
			// The view name becomes the last path segment, e.g. base +
			// /api/crm/view/v_contatos_crm, and the where argument is posted as the JSON body.
			var uriBuilder = new UriBuilder(_BaseUrl + _view).AppendPath(nomeView);
			return Post(uriBuilder.Uri, where);
		}

		public List<V_CONTATOS_CRM_Result> ViewContatosCrm(V_CONTATOS_CRM_Parameters parameters)
		{
			var model = JsonConvert.SerializeObject(parameters, _serializerSettings);
			var response = View("v_contatos_crm", model);
			string result = response.Content.ReadAsStringAsync().Result;
			return JsonConvert.DeserializeObject<List<V_CONTATOS_CRM_Result>>(result);
		}

		public List<V_CLIENTESCRM_Result> ViewClientesCrm(V_CLIENTESCRM_Parameters parameters)
		{
			var model = JsonConvert.SerializeObject(parameters, _serializerSettings);
			var response = View("v_clientescrm", model);
			string result = response.Content.ReadAsStringAsync().Result;
			return JsonConvert.DeserializeObject<List<V_CLIENTESCRM_Result>>(result);
		}
	}
}
