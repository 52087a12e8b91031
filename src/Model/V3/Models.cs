/*
 * Data shapes exchanged with the CRM: filter objects serialized as JSON request bodies, row types
 * read from view results, the Response envelope returned by import calls, and the Evento and
 * Pessoa records posted for import. Evento and Pessoa set fixed origin and company values in their
 * constructors and expose them read-only. Some Evento values are derived from LinkNro rather than
 * stored.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace ObsaRa.Model.V3
{
	public class Response
	{
		public bool success { get; set; }
		public string message { get; set; }
	}
	[Serializable]
	public class V_CLIENTESCRM_Parameters
	{
		/// <summary>
		/// Consulta fills this with a CPF zero-padded to 11 digits or a CNPJ padded to 14.
		/// </summary>
		public string PESSOALINK { get; set; }
	}

	public class V_CLIENTESCRM_Result
	{
		public string PESSOALINK { get; set; }
	}

	[Serializable]
	public class V_CONTATOS_CRM_Parameters
	{
		/// <summary>
		/// Both filters are nullable, so the one left unset is dropped by API's null-ignoring
		/// serializer and the body carries only the chosen filter, e.g. {'ID_PEDIDO_ONCO':42}.
		/// </summary>
		public long? CPF { get; set; }
		public int? ID_PEDIDO_ONCO { get; set; }
	}

	public class V_CONTATOS_CRM_Result
	{
		public decimal ID_PEDIDO_ONCO { get; set; }
		public DateTime DATA_CONTATO { get; set; }
		public string DESCRICAO_ACAO { get; set; }
		public string DESCRICAO_RESULTADO { get; set; }
		public string COMPLEMENTO_RESULTADO { get; set; }
		public string ATENDENTE { get; set; }
		public string DETALHE { get; set; }
		public decimal SEQHISTORICO { get; set; }
		public string CPF { get; set; }
	}

	[Serializable]
	public class Evento
	{
		/// <summary>
		/// Each new event starts with fixed origin, company 3 and event code values, whose private
		/// setters keep callers from changing them. It is stamped with the local time of
		/// construction, which callers may overwrite.
		/// </summary>
		public Evento()
		{
			PessoaLinkOrigem = "PORTAL_SAR";
			Origem = "PORTAL_SAR";
			Empresa = 3;
			CodigoEvento = "EVENTO KRAFT";
			DataRealizacao = DateTime.Now;
		}
		public int? SeqPessoa { get; set; }
		public long? Cpf { get; set; }
		/// <summary>
		/// Required is metadata only. API serializes the object without checking it, so a null
		/// PessoaLink is simply left out of the JSON.
		/// </summary>
		[Required]
		public string PessoaLink { get; set; }
		public string PessoaLinkOrigem { get; private set; }
		public string Origem { get; private set; }
		public string Identificador { get; set; }
		public int Empresa { get; private set; }
		public string CodigoEvento { get; private set; }
		public int? Resultado { get; set; }
		public string ResultadoCmpl { get; set; }
		public int? Processo { get; set; }
		public int? ProcessoPai { get; set; }
		public DateTime DataRealizacao { get; set; }
		/// <summary>
		/// StringLength(2000) is not checked on the serialization path in API either, so longer
		/// text is sent as it is.
		/// </summary>
		[StringLength(2000)]
		public string Detalhe { get; set; }
		public string ComplementoDetalhe { get; set; }
		public string CodigoUsuario { get; set; }
		public string NomeUsuarioGerou { get; set; }
		public string CodigoVendedor { get; set; }
		public string Departamento { get; set; }
		public string Canal { get; set; }
		public string Contato { get; set; }
		public string Motivo { get; set; }
		public string Campanha { get; set; }
		public int? Duracao { get; set; }
		public string Perspectiva { get; set; }
		public string FormaPrimCont { get; set; }
		public string CodigoProduto { get; set; }
		public int? QtdeProduto { get; set; }
		public int? ValorProduto { get; set; }
		public string TipoReferencia { get; set; }
		public string Referencia { get; set; }
		public int? IndConcluiAgenda { get; set; }
		public string Statusdoprocesso { get; set; }
		public string AcaoAuto { get; set; }
		public string LinkSerie { get; set; }
		/// <summary>
		/// Derived rather than stored: with LinkNro set this reads 'PORTAL_SAR', otherwise null,
		/// which the API serializer omits.
		/// </summary>
		public string LinkDocto
		{
			get
			{
				if (LinkNro.HasValue)
					return "PORTAL_SAR";
				return null;
			}
		}
		public int? LinkNro { get; set; }
		/// <summary>
		/// Mirrors LinkDocto: when LinkNro has a value it returns Empresa (3 from the constructor),
		/// otherwise null. As a result LinkDocto, LinkNro and LinkNroEmpresa appear in the JSON
		/// together or not at all.
		/// </summary>
		public int? LinkNroEmpresa
		{
			get
			{
				if (LinkNro.HasValue)
					return Empresa;
				else return null;
			}
		}
		public string LinkDoctoHT { get; set; }
		public string LinkSerieHT { get; set; }
		public int? LinkNroHT { get; set; }
		public int? LinkNroEmpresaHT { get; set; }
		public int? LinkHTAtualiza { get; set; }
		public int? LinkHTDescarta { get; set; }
	}
	[Serializable]
	public class Pessoa
	{
		/// <summary>
		/// Set to 3 in the constructor; the private setter keeps callers from choosing another
		/// company.
		/// </summary>
		public int NROEMPRESA { get; private set; }
		public string PESSOALINKORIGEM { get; set; }
		public string PESSOALINK { get; set; }
		public string STATUS { get; set; }
		[StringLength(40)]
		public string NOMERAZAO { get; set; }
		public string FANTASIA { get; set; }
		public string PALAVRACHAVE { get; set; }
		public string FISICAJURIDICA { get; set; }
		public string SEXO { get; set; }
		public string CIDADE { get; set; }
		public string UF { get; set; }
		public string PAIS { get; set; }
		public string BAIRRO { get; set; }
		public string TIPOLOGRADOURO { get; set; }
		public string LOGRADOURO { get; set; }
		public string NROLOGRADOURO { get; set; }
		public string CMPLTOLOGRADOURO { get; set; }
		public string CEP { get; set; }
		public string CXPOSTAL { get; set; }
		public string REFENDERECO { get; set; }
		public string INSCMUNIC { get; set; }
		public string INSCPRODUTOR { get; set; }
		public string CNAE { get; set; }
		public string FONEDDD1 { get; set; }
		public string FONENRO1 { get; set; }
		public string FONECMPL1 { get; set; }
		public string FONEDDD2 { get; set; }
		public string FONENRO2 { get; set; }
		public string FONECMPL2 { get; set; }
		public string FONEDDD3 { get; set; }
		public string FONENRO3 { get; set; }
		public string FONECMPL3 { get; set; }
		public string FAXDDD { get; set; }
		public string FAXNRO { get; set; }
		/// <summary>
		/// Non-nullable numbers and dates such as this one are never null, so null-ignoring
		/// serialization still sends them. An unset NROCNPJCPF goes out as 0 and an unset DTANASC
		/// as DateTime.MinValue.
		/// </summary>
		public long NROCNPJCPF { get; set; }
		public int DIGCNPJCPF { get; set; }
		public string INSCRICAORG { get; set; }
		public string UFEMISSOR { get; set; }
		public string ORGAOEMISSOR { get; set; }
		public DateTime DTANASC { get; set; }
		public string EMAIL { get; set; }
		public string HOMEPAGE { get; set; }
		public string ESTADOCIVIL { get; set; }
		public string ATIVIDADE { get; set; }
		public string RENDAFATURAMENTO { get; set; }
		public string GRAUINSTRUCAO { get; set; }
		public string GRUPO { get; set; }
		public string PORTE { get; set; }
		public string CODREGIAO { get; set; }
		public string REGIAO { get; set; }
		public string CODROTA { get; set; }
		public string ROTA { get; set; }
		public string PESSOALINKVINCORIG { get; set; }
		public string PESSOALINKVINC { get; set; }
		public DateTime DTAINCLUSAO { get; set; }
		public string USUINCLUSAO { get; set; }
		public DateTime DTAALTERACAO { get; set; }
		public string USUALTERACAO { get; set; }
		public string CODEQUIPE { get; set; }
		public int NAOPOSSUIEMAIL { get; set; }
		public int PROBLEMACREDITO { get; set; }
		public string OBS { get; set; }
		public string CNPJX { get; set; }
		public string CLASSES { get; set; }
		public int VLRLIMITECREDITO { get; set; }
		public string SITUACAOCREDITO { get; set; }
		public int VLRSALDOCREDITO { get; set; }
		public string STATUSSINTEGRA { get; set; }
		public string DADOADICIONAL1 { get; set; }
		public string DADOADICIONAL2 { get; set; }
		public string DEPTO { get; set; }
		public string CARTEIRA { get; set; }

		public Pessoa()
		{
			NROEMPRESA = 3;
			PESSOALINKORIGEM = "PORTAL_SAR";
		}
	}
}
