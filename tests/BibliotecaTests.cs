/*
 * Checks the jobs that answer without a server, each built from an empty settings collection. It
 * covers the fixed event-code list, the argument check in ConsultaEvento, and the UriBuilder
 * helpers AppendPath and AppendParameter.
 */
using System;
using System.Collections.Specialized;
using ObsaRa;
using ObsaRa.Infrastructure;
using Xunit;

namespace ObsaRa.Tests
{
	/// <summary>
	/// Jobs that answer without reaching the CRM.
	/// </summary>
	public class BibliotecaTests
	{
		private static readonly NameValueCollection _semServidor = new NameValueCollection();

		[Fact]
		public void CodigoEventoLista_DevolveOsTresCodigosEmOrdem()
		{
			Assert.Equal(new[] { "RECLAMAÇÃO", "SOLICITAÇÃO", "SUGESTÃO DE MELHORIA" }, new Edicao(_semServidor).CodigoEventoLista());
		}

		[Fact]
		public void ConsultaEvento_SemCpfNemPedido_LancaArgumentException()
		{
			Assert.Throws<ArgumentException>(() => new Consulta(_semServidor).ConsultaEvento(null, null));
		}

		[Fact]
		public void AppendPath_SeparaUmaVezERetiraBarrasDoNome()
		{
			Assert.Equal("/api/crm/view/v_clientescrm", new UriBuilder("http://crm/api/crm/view").AppendPath("v_clientescrm").Path);
			// A slash inside the name is dropped, and the base path's own trailing slash is not
			// doubled, so "/api/" plus "a/b" gives "/api/ab".
			Assert.Equal("/api/ab", new UriBuilder("http://crm/api/").AppendPath("a/b").Path);
		}

		[Fact]
		public void AppendParameter_IniciaAQueryEDepoisJuntaComE()
		{
			Assert.Equal("?a=1&b=2", new UriBuilder("http://crm/").AppendParameter("a", 1).AppendParameter("b", 2).Query);
		}
	}
}
