/*
 * Sends new events and persons to the CRM through API and parses the JSON reply body into a
 * Response with success and message. A non-success HTTP status throws inside API before any reply
 * is parsed.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using ObsaRa.Model.V3;
using ObsaRa.WebServiceVorticeCRM.V3;
using Newtonsoft.Json;

namespace ObsaRa
{
	public class Edicao
	{
		private readonly NameValueCollection _appSettings;
		private API api;

		public Edicao(NameValueCollection appSettings)
		{
			_appSettings = appSettings;
			api = new API(_appSettings);
		}

		public Response IncluirEvento(Evento evento)
		{
			var response = api.ImpEvento(evento);
			// The body is read by blocking on Result, so the calling thread waits until the
			// content arrives.
			string result = response.Content.ReadAsStringAsync().Result;
			return JsonConvert.DeserializeObject<Response>(result);
		}

		public List<string> CodigoEventoLista()
		{
			return WebServiceVorticeCRM.Helper.CodigoEventoList();
		}

		public Response IncluirPessoa(Pessoa pessoa)
		{
			var response = api.ImpPessoa(pessoa);
			string result = response.Content.ReadAsStringAsync().Result;
			return JsonConvert.DeserializeObject<Response>(result);
		}
	}
}
