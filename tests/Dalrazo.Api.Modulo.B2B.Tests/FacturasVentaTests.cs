/*
 * Checks the sales invoice routes of DAL/01 for the agent and customer users: which invoices each
 * one sees, header amounts and due dates, lines, discounts, surcharges, PDF printing and page
 * links. The same routes are tried with another customer's invoice for 403 and with unknown
 * numbers or types for 404. ServidorSinPlantillas builds a host whose copied settings name no
 * report for delivery notes or invoices. DocumentosSinPlantillaTests uses that host as a separate
 * fixture to check that PDF requests then answer 404 with a message naming the document.
 */
using System.Text;
using System.Text.Json.Nodes;

namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>Sales invoices of DAL/01: 501 of customer 100, 502 of customer 101 (both of agent 1),
/// 503 of customer 200 (agent 2).</summary>
public class FacturasVentaTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    private const string Facturas = "/facturas-venta/DAL/01";

    [Fact]
    public async Task LaListaDelAgenteTieneLasFacturasDeSusClientes()
    {
        var lista = await p_servidor.Como(Servidor.Agente).GetAsync(Facturas).Json();

        // Invoice 503 belongs to agent 2's customer and is left out. With no orden parameter, the
        // expected order is 502 then 501.
        Assert.Equal(["502", "501"], lista.Valores("n_factura"));
    }

    [Fact]
    public async Task LosVencimientosSonLosDeLasFacturasDelCliente()
    {
        var vencimientos = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Facturas}/vencimientos").Json();

        Assert.Equal(["501"], vencimientos.Valores("n_factura"));
        Assert.Equal(["COBRADO"], vencimientos.Valores("situacion"));
        // Filtering on a pending amount of at least 1 leaves out the collected due date and yields
        // an empty array, not an error.
        Assert.Empty((await p_servidor.Como(Servidor.Cliente).GetAsync($"{Facturas}/vencimientos?filtros=i_pdtmonemp>=1").Json()).EnumerateArray());
    }

    [Fact]
    public async Task LaFichaDaElPendienteYElProximoVencimiento()
    {
        var factura = await p_servidor.Como(Servidor.Agente).GetAsync($"{Facturas}/FV/502").Json();

        Assert.Equal(904.08m, factura.GetProperty("importe_total").GetDecimal());
        // Total and pending are equal, so nothing of invoice 502 has been collected yet.
        Assert.Equal(904.08m, factura.GetProperty("importe_pdte").GetDecimal());
        Assert.Equal("2026-12-30", factura.GetProperty("f_prox_vcto").GetString());
        Assert.Equal("N", factura.GetProperty("contabilizada").GetString());
        Assert.Equal("101-FAC", factura.GetProperty("direccion_fac").GetProperty("rsocdir_cod").GetString());
    }

    [Fact]
    public async Task LasLineasNombranSuAlbaran()
    {
        var lineas = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Facturas}/FV/501/lineas").Json();

        // One invoice gathers lines from more than one delivery note: three from 1001 and one from
        // 1002.
        Assert.Equal(["1001", "1001", "1001", "1002"], lineas.Valores("n_albaran"));
    }

    [Fact]
    public async Task LosDescuentosSeCalculanSobreLasLineas()
    {
        var descuentos = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Facturas}/FV/501/descuentos").Json();

        Assert.Equal(["415.62"], descuentos.Valores("base"));
        Assert.Equal(["8.31"], descuentos.Valores("importe"));
    }

    [Fact]
    public async Task LosRecargosSeCalculanSobreLasLineas()
    {
        var recargos = await p_servidor.Como(Servidor.Agente).GetAsync($"{Facturas}/FV/502/recargos").Json();

        Assert.Equal(["36.93"], recargos.Valores("importe"));
    }

    [Fact]
    public async Task ElPdfNombraLaPlantillaYLaFactura()
    {
        var respuesta = await p_servidor.Como(Servidor.Cliente).PostAsync($"{Facturas}/FV/501/pdf", null);

        Assert.Equal(200, (int)respuesta.StatusCode);
        Assert.Equal("application/pdf", respuesta.Content.Headers.ContentType?.MediaType);
        // Latin1 maps every byte to exactly one character, so the binary PDF can be searched for
        // text without decoding failures.
        var pdf = Encoding.Latin1.GetString(await respuesta.Content.ReadAsByteArrayAsync());
        Assert.StartsWith("%PDF-", pdf);
        Assert.Contains("FacturaVenta.rpt", pdf);
        Assert.Contains("501", pdf);
    }

    [Theory]
    [InlineData("GET", "/FV/503")]
    [InlineData("GET", "/FV/502/lineas")]
    [InlineData("GET", "/FV/502/descuentos")]
    [InlineData("GET", "/FV/502/recargos")]
    [InlineData("POST", "/FV/503/pdf")]
    public async Task LaFacturaDeOtroClienteEs403(string p_verbo, string p_ruta)
    {
        // Building the request from a verb string lets one theory cover both the GET routes and
        // the POST pdf route.
        await p_servidor.Como(Servidor.Cliente).SendAsync(new HttpRequestMessage(new HttpMethod(p_verbo), Facturas + p_ruta)).Json(403);
    }

    [Theory]
    [InlineData("GET", "/FV/999")]
    [InlineData("GET", "/FA/501/lineas")]
    [InlineData("GET", "/FV/999/descuentos")]
    [InlineData("GET", "/FV/999/recargos")]
    [InlineData("POST", "/FV/999/pdf")]
    public async Task UnaFacturaDesconocidaEs404(string p_verbo, string p_ruta)
    {
        // FA/501 gives 404 although FV/501 exists, so the document type is part of the lookup key.
        await p_servidor.Como(Servidor.Agente).SendAsync(new HttpRequestMessage(new HttpMethod(p_verbo), Facturas + p_ruta)).Json(404);
    }

    [Theory]
    [InlineData("", "n_factura", "501")]
    [InlineData("/vencimientos", "n_sec", "1")]
    public async Task LasListasPaginadasDanLasCabecerasDePagina(string p_ruta, string p_campo, string p_valor)
    {
        var respuesta = await p_servidor.Como(Servidor.Agente).GetAsync($"{Facturas}{p_ruta}?orden=n_factura&elementos=1&pagina=1");
        // Task.FromResult wraps the response already received, so the Json extension can parse it
        // while respuesta stays available for the header checks.
        var lista = await Task.FromResult(respuesta).Json();

        Assert.Equal([p_valor], lista.Valores(p_campo));
        // The agent sees two invoices, so with one element per page, page 1 has first, next and
        // last links but no previous link.
        Assert.EndsWith("pagina=1", respuesta.Headers.GetValues("pagina-primera").Single());
        Assert.False(respuesta.Headers.Contains("pagina-anterior"));
        Assert.EndsWith("pagina=2", respuesta.Headers.GetValues("pagina-siguiente").Single());
        Assert.True(respuesta.Headers.Contains("pagina-ultima"));
    }
}

/// <summary>The host with a company whose DOCUMENTOS settings name no report for delivery notes
/// or invoices.</summary>
public class ServidorSinPlantillas : Servidor
{
    protected override void ConfigureWebHost(Microsoft.AspNetCore.Hosting.IWebHostBuilder builder)
    {
        base.ConfigureWebHost(builder);
        // A new folder for each host keeps these edits off the files in the output datos folder
        // they are copied from.
        var datos = Path.Combine(Path.GetTempPath(), "b2b-tests", Guid.NewGuid().ToString("N"), "datos");
        Directory.CreateDirectory(datos);
        foreach (var fichero in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "datos")))
            File.Copy(fichero, Path.Combine(datos, Path.GetFileName(fichero)));
        var ajustes = JsonNode.Parse(File.ReadAllText(Path.Combine(datos, "secciones_ajustes.json")))!.AsArray();
        foreach (var seccion in ajustes.Where(s => (string?)s!["seccion"] == "DOCUMENTOS"))
        {
            // Both report names are set to JSON null rather than removed. Because of the !
            // operators, a DOCUMENTOS section without valores or DescargaDocumentos throws while
            // the host is being built.
            seccion!["valores"]!["DescargaDocumentos"]!["Albaran"] = null;
            seccion["valores"]!["DescargaDocumentos"]!["Factura"] = null;
        }
        File.WriteAllText(Path.Combine(datos, "secciones_ajustes.json"), ajustes.ToJsonString());
        // From here the host reads its data from the edited copy.
        builder.UseSetting("Datos:Ruta", datos);
    }
}

public class DocumentosSinPlantillaTests(ServidorSinPlantillas p_servidor) : IClassFixture<ServidorSinPlantillas>
{
    [Theory]
    [InlineData("/albaranes-venta/DAL/01/AV/1001/pdf", "No hay ninguna plantilla de impresión configurada para el albarán 1001.")]
    [InlineData("/facturas-venta/DAL/01/FV/501/pdf", "No hay ninguna plantilla de impresión configurada para la factura 501.")]
    public async Task SinPlantillaElPdfEs404(string p_ruta, string p_mensaje)
    {
        var problema = await p_servidor.Como(Servidor.Cliente).PostAsync(p_ruta, null).Json(404);

        Assert.Equal(p_mensaje, problema.GetProperty("detail").GetString());
    }
}
