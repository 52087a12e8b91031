/*
 * Runs each library job once against the CRM named by two environment variables and prints every
 * result as JSON. It lists event codes, imports a person, reads that client back, imports an event
 * tied to the order number, then queries events by CPF and by order. Edicao and Consulta share one
 * settings collection.
 */
using System;
using System.Collections.Specialized;
using ObsaRa;
using ObsaRa.Model.V3;
using Newtonsoft.Json;

namespace ObsaRa.Exemplo
{
	/// <summary>
	/// Plays the portal's part: builds the settings from the environment and runs each job.
	/// Usage: Exemplo CPF_OR_CNPJ NAME ORDER_NUMBER
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			// Fewer than three arguments throws IndexOutOfRangeException, and a non-numeric order
			// number makes int.Parse throw FormatException.
			string cpfCnpj = args[0], nome = args[1];
			int pedido = int.Parse(args[2]);
			var appSettings = new NameValueCollection();
			// An unset variable still adds its key, with a null value.
			foreach (var chave in new[] { "VorticeCrmBaseUrl", "VorticeCrmToken" })
				appSettings.Add(chave, Environment.GetEnvironmentVariable(chave));
			var edicao = new Edicao(appSettings);
			var consulta = new Consulta(appSettings);

			Mostrar("CodigoEventoLista", edicao.CodigoEventoLista());
			Mostrar("IncluirPessoa", edicao.IncluirPessoa(new Pessoa() { PESSOALINK = cpfCnpj, NOMERAZAO = nome }));
			Mostrar("ConsultaCliente", consulta.ConsultaCliente(cpfCnpj));
			// The CPF or CNPJ must be digits only: "012.345.678-90" makes long.Parse throw
			// FormatException.
			var evento = new Evento() { PessoaLink = cpfCnpj, Cpf = long.Parse(cpfCnpj), LinkNro = pedido, Detalhe = $"Contato de {nome} pelo portal" };
			Mostrar("IncluirEvento", edicao.IncluirEvento(evento));
			Mostrar("ConsultaEvento por CPF", consulta.ConsultaEvento(cpfCnpj, null));
			Mostrar("ConsultaEvento por pedido", consulta.ConsultaEvento(null, pedido));
		}

		private static void Mostrar(string trabalho, object resultado)
		{
			Console.WriteLine($"{trabalho}: {JsonConvert.SerializeObject(resultado)}");
		}
	}
}
