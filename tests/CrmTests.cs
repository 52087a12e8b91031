/*
 * Runs the library's jobs against a local HTTP server process that each test starts through
 * StandInCrm and kills on dispose, so no data carries over between tests. The tests check that
 * imported persons and events are read back by CPF, CNPJ or order number, and that a wrong token
 * ends in an exception.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using ObsaRa;
using ObsaRa.Model.V3;
using Xunit;

namespace ObsaRa.Tests
{
	/// <summary>
	/// Jobs that reach the CRM, each against its own stand-in (stubs/) on a free loopback port.
	/// </summary>
	public class CrmTests
	{
		/// <summary>
		/// The server is started with this token, so Configuracao(Token) passes its check and any
		/// other string gets 401.
		/// </summary>
		private const string Token = "token-teste";

		[Fact]
		public void IncluirPessoa_ConsultaClienteEncontraPorCpfEPorCnpj()
		{
			using (var servidor = new StandInCrm())
			{
				var edicao = new Edicao(servidor.Configuracao(Token));
				var consulta = new Consulta(servidor.Configuracao(Token));
				Assert.True(edicao.IncluirPessoa(new Pessoa() { PESSOALINK = "01234567890", NOMERAZAO = "Maria Silva" }).success);
				Assert.True(edicao.IncluirPessoa(new Pessoa() { PESSOALINK = "01234567000189", NOMERAZAO = "Loja Silva", NROCNPJCPF = 123456780001, DIGCNPJCPF = 89 }).success);

				// These lookups expect ConsultaCliente to find each person from a CPF with its
				// leading zero dropped, and from a CNPJ padded with spaces.
				Assert.Equal("01234567890", Assert.Single(consulta.ConsultaCliente("1234567890")).PESSOALINK);
				Assert.Equal("01234567000189", Assert.Single(consulta.ConsultaCliente(" 1234567000189 ")).PESSOALINK);
			}
		}

		[Fact]
		public void IncluirEvento_ConsultaEventoEncontraPorCpfEPorPedido()
		{
			using (var servidor = new StandInCrm())
			{
				var edicao = new Edicao(servidor.Configuracao(Token));
				var consulta = new Consulta(servidor.Configuracao(Token));
				var evento = new Evento() { PessoaLink = "01234567890", Cpf = 1234567890, LinkNro = 4711, Resultado = 2, ResultadoCmpl = "Trocado", NomeUsuarioGerou = "Ana", Detalhe = "Troca do produto" };
				Assert.True(edicao.IncluirEvento(evento).success);
				Assert.True(edicao.IncluirEvento(new Evento() { PessoaLink = "98765432100", Cpf = 98765432100, LinkNro = 4712 }).success);

				var porCpf = Assert.Single(consulta.ConsultaEvento("01234567890", null));
				// Assert.Equivalent compares member by member, so the numbers are given as
				// decimals. SEQHISTORICO is 1 because this is the first event the fresh server
				// stores.
				Assert.Equivalent(new
				{
					ID_PEDIDO_ONCO = 4711m, DATA_CONTATO = evento.DataRealizacao, DESCRICAO_ACAO = "EVENTO KRAFT", DESCRICAO_RESULTADO = "2",
					COMPLEMENTO_RESULTADO = "Trocado", ATENDENTE = "Ana", DETALHE = "Troca do produto", SEQHISTORICO = 1m, CPF = "01234567890"
				}, porCpf);
				Assert.Equivalent(porCpf, Assert.Single(consulta.ConsultaEvento(null, 4711)));
				Assert.Equal("01234567890", Assert.Single(consulta.ConsultaEvento("1234567890", 4712)).CPF);
			}
		}

		[Fact]
		public void TokenErrado_LancaExceptionComStatus()
		{
			using (var servidor = new StandInCrm())
			{
				// Assert.Throws matches the exact type, so the job must throw a plain Exception
				// whose message joins the status code and reason phrase.
				var excecao = Assert.Throws<Exception>(() => new Edicao(servidor.Configuracao("token-errado")).IncluirPessoa(new Pessoa() { PESSOALINK = "01234567890" }));
				Assert.Equal("401-Unauthorized", excecao.Message);
			}
		}

		/// <summary>
		/// Starts stubs/ServidorCrm on a port that Kestrel picks, and reads the address it prints.
		/// </summary>
		private sealed class StandInCrm : IDisposable
		{
			private readonly Process _processo;
			private readonly string _url;

			public StandInCrm()
			{
				var dll = Path.Combine(AppContext.BaseDirectory, "ServidorCrm.dll");
				// Port 0 lets Kestrel choose a free port for each server. Standard output is
				// redirected so the chosen address can be read.
				_processo = Process.Start(new ProcessStartInfo("dotnet", new[] { dll, "--urls", "http://127.0.0.1:0", "--token", Token }) { RedirectStandardOutput = true });
				string linha;
				do
				{
					// If the process exits before logging its address, ReadLine returns null and
					// the constructor throws.
					linha = _processo.StandardOutput.ReadLine() ?? throw new InvalidOperationException("O stand-in do CRM não iniciou.");
				} while (!linha.Contains("Now listening on: "));
				_url = linha.Substring(linha.IndexOf("http"));
			}

			public NameValueCollection Configuracao(string token)
			{
				return new NameValueCollection() { { "VorticeCrmBaseUrl", _url }, { "VorticeCrmToken", token } };
			}

			public void Dispose()
			{
				// Kill(true) ends the dotnet host together with any child processes.
				_processo.Kill(true);
				_processo.Dispose();
			}
		}
	}
}
