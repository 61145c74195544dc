/*
 * Tests the forecast and proposed-article endpoints on a host whose outgoing HTTP clients are
 * wired back into the same in-process server. ServidorConMotores adds that wiring on top of
 * Servidor's settings, and PrediccionesTests shares one instance of it across its tests. The
 * asserts pin the series length, the first sale and the ordering of proposals that the seeded
 * sales produce, and map a foreign customer to 403 and an unknown one to 404.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;

namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>The host in process with its HTTP clients sent to the host itself, so the module
/// reaches the engines' stand-ins at the addresses its settings name.</summary>
public class ServidorConMotores : Servidor
{
    /// <summary>
    /// Every client made by IHttpClientFactory, whatever its name, gets the test server's handler
    /// as its primary handler, so its calls stay in process instead of going out to the network.
    /// </summary>
    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        // Keeps Servidor's content root, mail folder and index folder settings before adding the
        // handler.
        base.ConfigureWebHost(builder);
        builder.ConfigureServices(s => s.ConfigureAll<HttpClientFactoryOptions>(o =>
            o.HttpMessageHandlerBuilderActions.Add(b => b.PrimaryHandler = Server.CreateHandler())));
    }
}

/// <summary>Sales forecasts of a customer and of one article it buys, and the articles proposed
/// with an article.</summary>
public class PrediccionesTests(ServidorConMotores p_servidor) : IClassFixture<ServidorConMotores>
{
    [Fact]
    public async Task LaPrediccionDeFacturacionSigueLaTendenciaDelCliente()
    {
        var prediccion = await p_servidor.Como(Servidor.Agente).GetAsync("/clientes/DAL/100/predicciones?emp_cod=01").Json();

        var mensuales = prediccion.GetProperty("prediccionesMensuales").EnumerateArray().ToArray();
        // 23 months of sales history plus 12 forecast months.
        Assert.Equal(23 + 12, mensuales.Length);
        Assert.Equal("2027-11-01", mensuales[^1].GetProperty("fecha").GetString());
        // The first month is history, with a recorded sale of 21,00.
        Assert.Equal(21.00m, mensuales[0].GetProperty("venta").GetDecimal());
        // Each month's forecast must lie between its lower and upper band.
        Assert.All(mensuales, m => Assert.InRange(m.GetProperty("prediccion").GetDecimal(), m.GetProperty("banda_inferior").GetDecimal(), m.GetProperty("banda_superior").GetDecimal()));
        Assert.True(prediccion.GetProperty("porcentajeIncremento").GetDecimal() > 0);
        // One annual point for each of the three years the monthly series spans.
        Assert.Equal(["2025-01-01", "2026-01-01", "2027-01-01"], prediccion.GetProperty("prediccionesAnuales").Valores("fecha"));
    }

    [Fact]
    public async Task UnClienteSinHistoriaNoTienePrediccion()
    {
        // Customer 101 in company 02 has no sales, so the series is empty and the increment is
        // zero.
        var prediccion = await p_servidor.Como(Servidor.Agente).GetAsync("/clientes/DAL/101/predicciones?emp_cod=02").Json();

        Assert.Empty(prediccion.GetProperty("prediccionesMensuales").EnumerateArray());
        Assert.Equal(0, prediccion.GetProperty("porcentajeIncremento").GetDecimal());
    }

    [Fact]
    public async Task LaPrediccionDeVentasDeUnArticuloEsSuParteDelCliente()
    {
        var prediccion = await p_servidor.Como(Servidor.Agente).GetAsync("/clientes/DAL/100/consumos/TOR-M8/predicciones?emp_cod=01").Json();

        // Annual sale of the one article for customer 100.
        Assert.Equal(569.10m, prediccion.GetProperty("ventaAnual").GetDecimal());
        // That article makes up between 51 and 52 % of the customer's sales.
        Assert.InRange(prediccion.GetProperty("porcentajeVtaCliente").GetDecimal(), 51, 52);
        Assert.True(prediccion.GetProperty("prediccionAnual").GetDecimal() > 569.10m);
        // Same 35 monthly points as the customer forecast.
        Assert.Equal(35, prediccion.GetProperty("prediccionesMensuales").GetArrayLength());
    }

    [Fact]
    public async Task LosPropuestosSonLosQueSeCompranConElArticulo()
    {
        // Passing the customer gives the customer's net prices on the proposals.
        var propuestos = await p_servidor.Como(Servidor.Agente).GetAsync("/articulos/DAL/TOR-M8/propuestos?emp_cod=01&ggclipr_cod=100").Json();

        // Proposals come in this order, TUE-M8 before ARA-8.
        Assert.Equal(["TUE-M8", "ARA-8"], propuestos.Valores("gaart_cod"));
        Assert.Equal(0.10m, propuestos[0].GetProperty("pr_neto").GetDecimal());
    }

    [Fact]
    public async Task UnArticuloSoloProponeLosQueSeCompranConEl()
    {
        var propuestos = await p_servidor.Como(Servidor.Cliente).GetAsync("/articulos/DAL/TAL-500/propuestos?emp_cod=01").Json();

        Assert.Equal(["ARA-8"], propuestos.Valores("gaart_cod")); // only AV 1004 holds TAL-500 with another article
    }

    [Theory]
    [InlineData(Servidor.Agente, "/articulos/DAL/NADA/propuestos?emp_cod=01", 404)]
    [InlineData(Servidor.Agente, "/articulos/DAL/TOR-M8/propuestos?emp_cod=01&ggclipr_cod=200", 403)]
    [InlineData(Servidor.Cliente, "/clientes/DAL/100/predicciones?emp_cod=01", 403)]
    [InlineData(Servidor.Agente, "/clientes/DAL/200/predicciones?emp_cod=01", 403)]
    [InlineData(Servidor.Agente, "/clientes/DAL/999/consumos/TOR-M8/predicciones?emp_cod=01", 404)]
    [InlineData(Servidor.Agente, "/clientes/DAL/101/consumos/TAL-500/predicciones?emp_cod=01", 404)]
    public async Task UnClienteAjenoEs403YUnoDesconocido404(string p_email, string p_ruta, int p_estado)
    {
        // Each row pairs a user and path with the expected status: an unknown article or customer
        // is 404, while another agent's customer, or a customer asking for forecasts, is 403.
        await p_servidor.Como(p_email).GetAsync(p_ruta).Json(p_estado);
    }
}
