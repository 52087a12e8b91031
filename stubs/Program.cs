// Stand-in for the CRM's web service: keeps the imported persons and events in memory and
// answers the views that the library reads. Address from --urls, token from --token.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var app = WebApplication.Create(args);
var token = app.Configuration["token"] ?? throw new System.ArgumentException("Informe o token com --token.");
var pessoas = new Dictionary<string, JsonObject>();
var eventos = new List<JsonObject>();

// The token is compared with the whole Authorization header.
app.Use(async (context, next) =>
{
	if (context.Request.Headers.Authorization != token)
	{
		context.Response.StatusCode = StatusCodes.Status401Unauthorized;
		return;
	}
	await next();
});

app.MapPost("/api/crm/imp/pessoa", (JsonObject pessoa) =>
{
	var pessoaLink = (string)pessoa["PESSOALINK"];
	if (string.IsNullOrEmpty(pessoaLink))
		return new { success = false, message = "PESSOALINK não informado." };
	lock (pessoas)
		pessoas[pessoaLink] = pessoa;
	return new { success = true, message = $"Pessoa {pessoaLink} incluída." };
});

app.MapPost("/api/crm/imp/evento", (JsonObject evento) =>
{
	if (string.IsNullOrEmpty((string)evento["PessoaLink"]))
		return new { success = false, message = "PessoaLink não informado." };
	lock (eventos)
	{
		eventos.Add(evento);
		evento["SEQHISTORICO"] = eventos.Count;
		return new { success = true, message = $"Evento {eventos.Count} incluído." };
	}
});

app.MapPost("/api/crm/view/{nomeView}", (string nomeView, JsonObject filtro) =>
{
	var resultado = new JsonArray();
	switch (nomeView)
	{
		case "v_clientescrm":
			lock (pessoas)
				if (pessoas.TryGetValue((string)filtro["PESSOALINK"] ?? "", out var pessoa))
					resultado.Add(pessoa.DeepClone());
			break;
		case "v_contatos_crm":
			var cpf = (long?)filtro["CPF"];
			var pedido = (long?)filtro["ID_PEDIDO_ONCO"];
			lock (eventos)
				foreach (var evento in eventos.Where(e => (cpf != null && (long?)e["Cpf"] == cpf) || (pedido != null && (long?)e["LinkNro"] == pedido)))
					resultado.Add(Contato(evento));
			break;
		default:
			return Results.NotFound();
	}
	return Results.Json(resultado);
});

app.Run();

// A V_CONTATOS_CRM row built from the event; a column with no value is left out.
static JsonObject Contato(JsonObject evento)
{
	var linha = new JsonObject();
	var colunas = new[]
	{
		("ID_PEDIDO_ONCO", "LinkNro"), ("DATA_CONTATO", "DataRealizacao"), ("DESCRICAO_ACAO", "CodigoEvento"),
		("DESCRICAO_RESULTADO", "Resultado"), ("COMPLEMENTO_RESULTADO", "ResultadoCmpl"), ("ATENDENTE", "NomeUsuarioGerou"),
		("DETALHE", "Detalhe"), ("SEQHISTORICO", "SEQHISTORICO")
	};
	foreach (var (coluna, campo) in colunas)
		if (evento[campo] != null)
			linha[coluna] = evento[campo].DeepClone();
	if (evento["Cpf"] != null)
		linha["CPF"] = ((long)evento["Cpf"]).ToString("D11");
	return linha;
}
