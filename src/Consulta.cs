/*
 * Looks up CRM contact events and customer records. It turns a CPF, CNPJ or order number into a
 * filter object and hands it to API, which posts it to a CRM view and returns the deserialized
 * rows. Each instance builds its own API from the settings it is given.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using ObsaRa.Model.V3;
using ObsaRa.WebServiceVorticeCRM.V3;

namespace ObsaRa
{
	public class Consulta
	{
		private readonly NameValueCollection _appSettings;
		private API api;

		public Consulta(NameValueCollection appSettings)
		{
			_appSettings = appSettings;
			api = new API(_appSettings);
		}

		/// <summary>
		/// A non-empty CPF wins when both arguments are given. The order number is used only when
		/// the CPF is null or empty, and with neither an ArgumentException is thrown.
		/// </summary>
		public List<V_CONTATOS_CRM_Result> ConsultaEvento(string clienteCPF, int? pedidoId)
		{
			if (!String.IsNullOrEmpty(clienteCPF))
				return ConsultaEventoPorCpf(clienteCPF);
			else if (pedidoId.HasValue)
				return ConsultaEventoPorPedido(pedidoId.Value);
			else
				throw new ArgumentException("Nenhum argumento váldo informado.");
		}


		// Consulta de eventos do cliente por CPF
		public List<V_CONTATOS_CRM_Result> ConsultaEventoPorCpf(string clienteCPF)
		{
			// long.Parse accepts digits only, so a CPF with dots or a dash throws FormatException.
			// Leading zeros are lost in the numeric filter: 01234567890 is sent as 1234567890.
			return api.ViewContatosCrm(new V_CONTATOS_CRM_Parameters() { CPF = long.Parse(clienteCPF) });
		}

		// Consulta de eventos do cliente por Pedido
		public List<V_CONTATOS_CRM_Result> ConsultaEventoPorPedido(int pedidoId)
		{
			return api.ViewContatosCrm(new V_CONTATOS_CRM_Parameters() { ID_PEDIDO_ONCO = pedidoId });
		}

		// Consulta de clientes por cpf/cnpj
		public List<V_CLIENTESCRM_Result> ConsultaCliente(string clienteCpfCnpj)
		{
			clienteCpfCnpj = clienteCpfCnpj.Trim();
			// Trimmed input of up to 11 characters is treated as a CPF and zero-padded to 11, and
			// longer input as a CNPJ padded to 14; for example "123" becomes "00000000123". A null
			// argument fails at Trim.
			if (clienteCpfCnpj.Length <= 11)
			{
				return ConsultaClientePorCPF(clienteCpfCnpj);
			}
			return ConsultaClientePorCNPJ(clienteCpfCnpj);
		}

		// Consulta dos clientes pelo CPF no CRM
		public List<V_CLIENTESCRM_Result> ConsultaClientePorCPF(string clienteCPF)
		{
			return api.ViewClientesCrm(new V_CLIENTESCRM_Parameters() { PESSOALINK = clienteCPF.PadLeft(11, '0') });
		}

		// Consulta dos clientes pelo CNPJ no CRM
		public List<V_CLIENTESCRM_Result> ConsultaClientePorCNPJ(string clienteCNPJ)
		{
			return api.ViewClientesCrm(new V_CLIENTESCRM_Parameters() { PESSOALINK = clienteCNPJ.PadLeft(14, '0') });
		}
	}
}
