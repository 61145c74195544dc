/*
 * Exercises the sales delivery-note endpoints under /albaranes-venta/DAL/01 as agent and customer
 * users. It covers the list, the card with its totals, lines, discounts, surcharges, addresses and
 * the PDF, plus the 403 and 404 answers and the paging headers. Each test gets a client for a user
 * from the shared Servidor fixture through Como, sends a request and reads the answer with Json,
 * passing an expected status where one is checked.
 */
using System.Text;

namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>Sales delivery notes of DAL/01: notes 1001, 1002 and 1005 of customer 100, 1003 of
/// customer 101 (both of agent 1) and 1004 of customer 200 (agent 2); 901 to 933, their invoiced
/// history, of customers 100 and 200.</summary>
public class AlbaranesVentaTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    /// <summary>
    /// Base route for group DAL and company 01; tests append the note type and number, such as
    /// /AV/1001, then any sub-resource.
    /// </summary>
    private const string Albaranes = "/albaranes-venta/DAL/01";

    [Fact]
    public async Task LaListaDelAgenteTieneLosAlbaranesDeSusClientes()
    {
        // The agent sees the notes of customers 100 and 101 but not of customer 200, which belongs
        // to agent 2.
        var lista = await p_servidor.Como(Servidor.Agente).GetAsync(Albaranes).Json();

        // The expected order mixes the 900s and 1000s (1005, 932, 1003…), so it is not by note
        // number. Absent are 1004 and the odd numbers from 915 up, which by the class summary
        // belong to customer 200; 27 notes remain.
        Assert.Equal(["1005", "932", "1003", "1002", "930", "1001", "928", "926", "924", "922", "920", "918", "916", "914", "913", "912", "911", "910", "909", "908", "907", "906", "905", "904", "903", "902", "901"],
            lista.Valores("n_albaran"));
    }

    [Fact]
    public async Task LaFichaSumaLineasDescuentosEImpuestos()
    {
        // Read as the customer user, whose customer 100 owns note 1001.
        var albaran = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Albaranes}/AV/1001").Json();

        // Lines less discount is 253.80 − 5.08 = 248.72, so taxes make up 300.95 − 248.72 = 52.23
        // of the total.
        Assert.Equal(253.80m, albaran.GetProperty("importe_lineas").GetDecimal());
        Assert.Equal(5.08m, albaran.GetProperty("importe_dto").GetDecimal());
        Assert.Equal(300.95m, albaran.GetProperty("importe_total").GetDecimal());
        Assert.Equal("PAGADOS", albaran.GetProperty("portpag").GetString());
    }

    [Fact]
    public async Task LasLineasSonLasDelAlbaran()
    {
        var lineas = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Albaranes}/AV/1001/lineas").Json();

        Assert.Equal(["TOR-M8", "TUE-M8", "ARA-8"], lineas.Valores("gaart_cod"));
    }

    [Fact]
    public async Task LaLineaSeLeePorSuNumero()
    {
        var linea = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Albaranes}/AV/1001/lineas/3").Json();

        Assert.Equal("ARA-8", linea.GetProperty("gaart_cod").GetString());
        Assert.Equal(60.80m, linea.GetProperty("importe").GetDecimal());
    }

    [Fact]
    public async Task LosDescuentosSeCalculanSobreLasLineas()
    {
        var descuentos = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Albaranes}/AV/1001/descuentos").Json();

        // One discount entry whose amount equals importe_dto on the card, 5.08; the values are
        // compared as text.
        Assert.Equal(["5.08"], descuentos.Valores("importe"));
    }

    [Fact]
    public async Task LosRecargosSeCalculanSobreLasLineas()
    {
        // Note 1003 is of customer 101, so it is read as the agent; the customer user gets 403 for
        // it further down.
        var recargos = await p_servidor.Como(Servidor.Agente).GetAsync($"{Albaranes}/AV/1003/recargos").Json();

        Assert.Equal(["REQ"], recargos.Valores("ggdtotip_cod"));
        Assert.Equal(["36.93"], recargos.Valores("importe"));
    }

    [Fact]
    public async Task LasDireccionesSonLaDeFacturacionYLaDeEnvio()
    {
        var direcciones = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Albaranes}/AV/1002/direcciones").Json();

        // Billing address first, then shipping.
        Assert.Equal(["FAC", "ENV"], direcciones.Valores("tipo"));
    }

    [Fact]
    public async Task LaDireccionSeLeePorSuTipo()
    {
        var direccion = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Albaranes}/AV/1002/direcciones/ENV").Json();

        Assert.Equal("100-ENV", direccion.GetProperty("rsocdir_cod").GetString());
        Assert.Equal("compras@ferreterialopez.test", direccion.GetProperty("email").GetString());
    }

    [Fact]
    public async Task ElPdfNombraLaPlantillaYElAlbaran()
    {
        // The PDF is produced by a POST with no body.
        var respuesta = await p_servidor.Como(Servidor.Cliente).PostAsync($"{Albaranes}/AV/1001/pdf", null);

        Assert.Equal(200, (int)respuesta.StatusCode);
        Assert.Equal("application/pdf", respuesta.Content.Headers.ContentType?.MediaType);
        // Latin-1 maps every byte to exactly one character, so the binary PDF becomes a string
        // that can be searched for its ASCII header, template name and note number.
        var pdf = Encoding.Latin1.GetString(await respuesta.Content.ReadAsByteArrayAsync());
        Assert.StartsWith("%PDF-", pdf);
        Assert.Contains("AlbaranVentaValorado.rpt", pdf);
        Assert.Contains("1001", pdf);
    }

    /// <summary>
    /// Each case reaches a note of another customer, 1003 of customer 101 or 1004 of customer 200,
    /// through each sub-resource and the PDF POST, as the user of customer 100; every one must
    /// answer 403.
    /// </summary>
    [Theory]
    [InlineData("GET", "/AV/1003")]
    [InlineData("GET", "/AV/1004/lineas")]
    [InlineData("GET", "/AV/1003/lineas/1")]
    [InlineData("GET", "/AV/1003/descuentos")]
    [InlineData("GET", "/AV/1003/recargos")]
    [InlineData("GET", "/AV/1003/direcciones")]
    [InlineData("GET", "/AV/1003/direcciones/FAC")]
    [InlineData("POST", "/AV/1003/pdf")]
    public async Task ElAlbaranDeOtroClienteEs403(string p_verbo, string p_ruta)
    {
        // An HttpMethod built from the case lets one test send both GET and POST; the POST goes
        // without a body.
        await p_servidor.Como(Servidor.Cliente).SendAsync(new HttpRequestMessage(new HttpMethod(p_verbo), Albaranes + p_ruta)).Json(403);
    }

    [Fact]
    public async Task ElAlbaranDeUnClienteDeOtroAgenteEs403()
    {
        // Agent 1 may see customers 100 and 101 but not 200, the owner of note 1004.
        await p_servidor.Como(Servidor.Agente).GetAsync($"{Albaranes}/AV/1004").Json(403);
    }

    [Theory]
    [InlineData("GET", "/AV/999")]
    [InlineData("GET", "/AD/1001")]
    [InlineData("GET", "/AV/1001/lineas/9")]
    [InlineData("GET", "/AV/999/descuentos")]
    [InlineData("GET", "/AV/999/recargos")]
    [InlineData("GET", "/AV/999/direcciones/ENV")]
    [InlineData("POST", "/AV/999/pdf")]
    public async Task UnAlbaranDesconocidoEs404(string p_verbo, string p_ruta)
    {
        await p_servidor.Como(Servidor.Cliente).SendAsync(new HttpRequestMessage(new HttpMethod(p_verbo), Albaranes + p_ruta)).Json(404);
    }

    [Fact]
    public async Task LaListaPaginadaDaLasCabecerasDePagina()
    {
        // The customer sees 26 of the agent's 27 notes, all but 1003 of customer 101, so one per
        // page gives 26 pages; page 2 is 932, which follows 1005 as in the agent's order.
        var respuesta = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Albaranes}?elementos=1&pagina=2");
        // Task.FromResult lets the Json extension, which elsewhere is called on the task from
        // GetAsync, read this response while respuesta stays at hand for its headers.
        var lista = await Task.FromResult(respuesta).Json();

        Assert.Equal(["932"], lista.Valores("n_albaran"));
        // On page 2 both the first and the previous link point at page 1, and every link keeps
        // elementos=1.
        Assert.EndsWith("?elementos=1&pagina=1", respuesta.Headers.GetValues("pagina-primera").Single());
        Assert.EndsWith("?elementos=1&pagina=1", respuesta.Headers.GetValues("pagina-anterior").Single());
        Assert.EndsWith("?elementos=1&pagina=3", respuesta.Headers.GetValues("pagina-siguiente").Single());
        Assert.EndsWith("?elementos=1&pagina=26", respuesta.Headers.GetValues("pagina-ultima").Single());
    }
}
