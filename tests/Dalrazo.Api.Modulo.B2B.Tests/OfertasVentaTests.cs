/*
 * Exercises the sales-offer HTTP routes end to end against a Servidor host, signing in as the
 * agent or the customer through Como and checking status codes, returned fields, totals and side
 * effects. Most tests build a fresh offer with NuevaOferta so they can change it freely. Requests
 * on the seeded offer OV 1 revision 2 go through Revision2 and only read it, copy it or fail on
 * it. Every test of OfertasVentaTests shares one host through IClassFixture, so offers made by one
 * test stay visible to the others. For that reason list lengths and indicators are compared before
 * and after a step rather than against fixed counts.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>Sales offers: the offers, their revisions, chapters, lines, addresses, discounts and
/// surcharges, the Excel templates, and the rules of who may see and change what.</summary>
public class OfertasVentaTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    /// <summary>
    /// Route prefix for group DAL and company 01; every offer path in this class is built on it,
    /// and the confirmed order's path uses the same pair.
    /// </summary>
    private const string Ofertas = "/ofertas-venta/DAL/01";
    /// <summary>
    /// Revision 2 of seeded offer OV 1. The theory reads below expect its chapters, lines,
    /// addresses, discounts and surcharges to hold the seeded values.
    /// </summary>
    private const string Revision2 = Ofertas + "/OV/1/revisiones/2";

    /// <summary>
    /// Expression-bodied, so Como is called again on each use rather than once per test.
    /// </summary>
    private HttpClient Agente => p_servidor.Como(Servidor.Agente);

    /// <summary>A new offer of the agent for customer 100 with one chapter of two lines; its number.</summary>
    private async Task<int> NuevaOferta()
    {
        var oferta = await Agente.PostAsJsonAsync($"{Ofertas}?auditar=true", new
        {
            ggofetip_cod = "OV", ggclipr_cod = 100, f_ofe = "2026-12-10", su_ref_ofe = "PRUEBA",
            capitulos = new[] { new { descrip = "Tornillería", lineas = new object[]
            {
                new { gaart_cod = "TOR-M8", descrip = "Tornillo", c_uni1 = 100m },
                new { gaart_cod = "TUE-M8", descrip = "Tuerca", c_uni1 = 100m, pr_precio = 0.08m },
            } } },
        }).Json(201);
        return oferta.GetProperty("n_ofe").GetInt32();
    }

    [Fact]
    public async Task LaListaDaLaUltimaRevisionDeCadaOfertaQueElUsuarioVe()
    {
        // The same list is fetched as both users so their visible customers can be compared.
        var delAgente = await Agente.GetAsync(Ofertas).Json();
        var delCliente = await p_servidor.Como(Servidor.Cliente).GetAsync(Ofertas).Json();

        // Each entry is reduced to "n_ofe/n_revision". Seeded offer 1 must appear as 1/2, its last
        // revision, with no separate entry needed for revision 1.
        Assert.Contains("1/2", delAgente.EnumerateArray().Select(o => $"{o.GetProperty("n_ofe")}/{o.GetProperty("n_revision")}"));
        // The agent must not see offers of customer 200, nor may the customer see any customer
        // other than 100.
        Assert.DoesNotContain("200", delAgente.Valores("ggclipr_cod"));
        Assert.All(delCliente.Valores("ggclipr_cod"), c => Assert.Equal("100", c));
    }

    [Fact]
    public async Task CrearUnaOfertaLaNumeraYSumaSusLineas()
    {
        // Read before creating, because earlier tests on the shared host may already have added
        // pending offers; only the increase of one is asserted.
        var pendientes = (await Agente.GetAsync("/clientes/DAL/100/indicadores/OFERTAS-PDTES?emp_cod=01").Json()).GetInt32();
        var n_ofe = await NuevaOferta();

        var oferta = await Agente.GetAsync($"{Ofertas}/OV/{n_ofe}/revisiones/1").Json();
        Assert.Equal(1, oferta.GetProperty("n_revision").GetInt32());
        Assert.Equal("Ferretería Norte", oferta.GetProperty("ggclipr_nom").GetString());
        // TOR-M8 carries no pr_precio in the request, so the server supplies 0.20, giving 100 x
        // 0.20 = 20, plus 100 x 0.08 = 8 from the given price, for 28.
        Assert.Equal(28m, oferta.GetProperty("importe_lineas").GetDecimal()); // 100 x 0.20 (its own price) + 100 x 0.08
        Assert.Equal(pendientes + 1, (await Agente.GetAsync("/clientes/DAL/100/indicadores/OFERTAS-PDTES?emp_cod=01").Json()).GetInt32());
    }

    [Fact]
    public async Task UnaOfertaQueNoSuperaLaAuditoriaNoSeGraba()
    {
        // Counted before the bad post so the check holds whatever other tests have already
        // created.
        var antes = (await Agente.GetAsync(Ofertas).Json()).GetArrayLength();

        // The only line names article NO-EXISTE, and the whole post is expected to fail with 400,
        // leaving the list length unchanged.
        await Agente.PostAsJsonAsync($"{Ofertas}?auditar=true", new
        {
            ggofetip_cod = "OV", ggclipr_cod = 100,
            capitulos = new[] { new { descrip = "A", lineas = new[] { new { gaart_cod = "NO-EXISTE", descrip = "x", c_uni1 = 1m } } } },
        }).Json(400);

        Assert.Equal(antes, (await Agente.GetAsync(Ofertas).Json()).GetArrayLength());
    }

    [Fact]
    public async Task BorrarUnaOfertaLaQuita()
    {
        var n_ofe = await NuevaOferta();

        // Deletes the whole offer, not one revision, so its revision 1 must then answer 404.
        await Agente.DeleteAsync($"{Ofertas}/OV/{n_ofe}").Json(204);

        await Agente.GetAsync($"{Ofertas}/OV/{n_ofe}/revisiones/1").Json(404);
    }

    [Fact]
    public async Task UnaRevisionNuevaCopiaLaAnteriorYLaDejaEnElHistorico()
    {
        var n_ofe = await NuevaOferta();

        // A new revision is posted with only a date. It must come back as number 2 with the same
        // 28 of lines, and revision 1 must turn hist_sn to S.
        var revision = await Agente.PostAsJsonAsync($"{Ofertas}/OV/{n_ofe}/revisiones", new { f_revision = "2026-12-12" }).Json(201);

        Assert.Equal(2, revision.GetProperty("n_revision").GetInt32());
        Assert.Equal(28m, revision.GetProperty("importe_lineas").GetDecimal());
        Assert.Equal("S", (await Agente.GetAsync($"{Ofertas}/OV/{n_ofe}/revisiones/1").Json()).GetProperty("hist_sn").GetString());
        // Only the last revision changes.
        await Agente.PostAsJsonAsync($"{Ofertas}/OV/{n_ofe}/revisiones/1/capitulos", new { descrip = "Tarde" }).Json(403);
    }

    [Fact]
    public async Task ModificarUnaRevisionCambiaSusDatos()
    {
        var n_ofe = await NuevaOferta();

        // Body is a JSON Patch array; the response is the revised offer itself, read straight away
        // for the new comment.
        var oferta = await Agente.PatchAsJsonAsync($"{Ofertas}/OV/{n_ofe}/revisiones/1",
            new object[] { new { op = "replace", path = "/comentario", value = "Urgente" } }).Json();

        Assert.Equal("Urgente", oferta.GetProperty("comentario").GetString());
    }

    [Fact]
    public async Task BorrarLaUltimaRevisionDejaLaAnterior()
    {
        var n_ofe = await NuevaOferta();
        // Revision 2 exists only so it can be deleted. Afterwards revision 1 must be current
        // again, with hist_sn back to N.
        await Agente.PostAsJsonAsync($"{Ofertas}/OV/{n_ofe}/revisiones", new { f_revision = "2026-12-12" }).Json(201);

        await Agente.DeleteAsync($"{Ofertas}/OV/{n_ofe}/revisiones/2").Json(204);

        await Agente.GetAsync($"{Ofertas}/OV/{n_ofe}/revisiones/2").Json(404);
        Assert.Equal("N", (await Agente.GetAsync($"{Ofertas}/OV/{n_ofe}/revisiones/1").Json()).GetProperty("hist_sn").GetString());
    }

    [Fact]
    public async Task CopiarUnaRevisionHaceUnaOfertaParaOtroCliente()
    {
        // The copy is made from the seeded revision for customer 101 and starts again at revision
        // 1. The 334.80 total depends on the seeded lines and on recalcula FIJA.
        var copia = await Agente.PostAsJsonAsync($"{Revision2}/copias", new { ggclipr_cod = 101, f_ofe = "2026-12-15", recalcula = "FIJA" }).Json(201);

        Assert.Equal(101, copia.GetProperty("ggclipr_cod").GetInt32());
        Assert.Equal(1, copia.GetProperty("n_revision").GetInt32());
        Assert.Equal(334.80m, copia.GetProperty("importe_lineas").GetDecimal());
    }

    [Fact]
    public async Task RechazarUnaRevisionLaCierraConElMotivo()
    {
        var n_ofe = await NuevaOferta();

        // The customer, not the agent, posts the rejection. Afterwards the state is REC and the
        // agent can no longer add chapters.
        await p_servidor.Como(Servidor.Cliente).PostAsJsonAsync($"{Ofertas}/OV/{n_ofe}/revisiones/1/rechazos", new { motivo_cod = "PRE", comentario = "Caro" }).Json(204);

        Assert.Equal("REC", (await Agente.GetAsync($"{Ofertas}/OV/{n_ofe}/revisiones/1").Json()).GetProperty("ggestado_cod").GetString());
        await Agente.PostAsJsonAsync($"{Ofertas}/OV/{n_ofe}/revisiones/1/capitulos", new { descrip = "Tarde" }).Json(403);
    }

    [Theory]
    [InlineData("{}")]
    [InlineData("{\"motivo_cod\":\"\"}")]
    [InlineData("{\"motivo_cod\":\"NO-ES-UN-MOTIVO\"}")]
    public async Task RechazarSinUnMotivoDeLaEmpresaEs400(string p_cuerpo)
    {
        var n_ofe = await NuevaOferta();

        // The body is sent raw so an absent key, an empty code and an unknown code each reach the
        // server unchanged; each case must leave the revision in state PEN.
        await Agente.PostAsync($"{Ofertas}/OV/{n_ofe}/revisiones/1/rechazos", new StringContent(p_cuerpo, System.Text.Encoding.UTF8, "application/json")).Json(400);

        Assert.Equal("PEN", (await Agente.GetAsync($"{Ofertas}/OV/{n_ofe}/revisiones/1").Json()).GetProperty("ggestado_cod").GetString());
    }

    [Theory]
    [InlineData(Revision2, "n_revision", "2")]
    [InlineData(Revision2 + "/capitulos", "descrip", "Herramienta")]
    [InlineData(Revision2 + "/capitulos/1", "importe", "155.00")]
    [InlineData(Revision2 + "/capitulos/2/lineas", "gaart_cod", "TAL-500")]
    [InlineData(Revision2 + "/capitulos/1/lineas/2", "importe", "45.00")]
    [InlineData(Revision2 + "/direcciones", "tipo", "ENV")]
    [InlineData(Revision2 + "/direcciones/FAC", "poblac_nom", "Madrid")]
    [InlineData(Revision2 + "/descuentos", "importe", "6.70")]
    [InlineData(Revision2 + "/recargos", "ggdtotip_cod", "RE")]
    public async Task CadaLecturaDeUnaRevisionDevuelveSusDatos(string p_ruta, string p_campo, string p_valor)
    {
        // Reads as the customer, so these routes are also checked to be open to the offer's own
        // customer.
        var respuesta = await p_servidor.Como(Servidor.Cliente).GetAsync(p_ruta).Json();

        // Arrays are checked by any element's field, objects by their one property. ToString on a
        // JSON number gives its raw text, so expectations such as 155.00 must match the server's
        // written decimals.
        var valores = respuesta.ValueKind == JsonValueKind.Array ? respuesta.Valores(p_campo) : [respuesta.GetProperty(p_campo).ToString()];
        Assert.Contains(p_valor, valores);
    }

    [Fact]
    public async Task LosCapitulosSeCreanModificanYBorran()
    {
        var n_ofe = await NuevaOferta();
        var revision = $"{Ofertas}/OV/{n_ofe}/revisiones/1";

        // The fresh offer already has chapter 1, so the new one is numbered 2.
        var capitulo = await Agente.PostAsJsonAsync($"{revision}/capitulos", new { descrip = "Herramienta" }).Json(201);
        Assert.Equal(2, capitulo.GetProperty("capitulo").GetInt32());
        var cambiado = await Agente.PatchAsJsonAsync($"{revision}/capitulos/2", new object[] { new { op = "replace", path = "/descrip", value = "Máquinas" } }).Json();
        Assert.Equal("Máquinas", cambiado.GetProperty("descrip").GetString());
        await Agente.DeleteAsync($"{revision}/capitulos/1").Json(204);

        Assert.Equal(["2"], (await Agente.GetAsync($"{revision}/capitulos").Json()).Valores("capitulo"));
        // Deleting chapter 1 removes both of its lines, the offer's only ones, so importe_lineas
        // drops from 28 to 0.
        Assert.Equal(0m, (await Agente.GetAsync(revision).Json()).GetProperty("importe_lineas").GetDecimal());
    }

    [Fact]
    public async Task LasLineasSeCreanModificanYBorranYMuevenLosTotales()
    {
        var n_ofe = await NuevaOferta();
        var capitulo = $"{Ofertas}/OV/{n_ofe}/revisiones/1/capitulos/1";

        var linea = await Agente.PostAsJsonAsync($"{capitulo}/lineas", new { gaart_cod = "TAL-500", descrip = "Taladro", c_uni1 = 1m }).Json(201);
        Assert.Equal(3, linea.GetProperty("n_lin").GetInt32());
        Assert.Equal("L", linea.GetProperty("disponibilidad").GetString());
        var cambiada = await Agente.PatchAsJsonAsync($"{capitulo}/lineas/3", new object[] { new { op = "replace", path = "/c_uni1", value = 2 } }).Json();
        // Quantity 2 at the server's 89.90 gives 179.80, less the line's 10 % discount (17.98),
        // for 161.82.
        Assert.Equal(161.82m, cambiada.GetProperty("importe").GetDecimal());
        await Agente.DeleteAsync($"{capitulo}/lineas/1").Json(204);

        Assert.Equal(169.82m, (await Agente.GetAsync(capitulo).Json()).GetProperty("importe").GetDecimal()); // 8 + 2 x 89.90 less its 10 %
    }

    [Fact]
    public async Task LasDireccionesSeCreanYModifican()
    {
        var n_ofe = await NuevaOferta();
        var direcciones = $"{Ofertas}/OV/{n_ofe}/revisiones/1/direcciones";

        await Agente.PostAsJsonAsync($"{direcciones}/ENV", new { rsocdir_nom = "Obra", dir = "Calle Nueva 5", poblac_nom = "Toledo", email = "obra@cliente.test" }).Json(201);
        // A second post to the same ENV address, carrying only dir, must fail with 400.
        await Agente.PostAsJsonAsync($"{direcciones}/ENV", new { dir = "Otra" }).Json(400);
        var cambiada = await Agente.PatchAsJsonAsync($"{direcciones}/ENV", new object[] { new { op = "replace", path = "/cod_postal", value = "45001" } }).Json();

        Assert.Equal("45001", cambiada.GetProperty("cod_postal").GetString());
        // After the failed post and the patch, ENV is still the only address type listed.
        Assert.Equal(["ENV"], (await Agente.GetAsync(direcciones).Json()).Valores("tipo"));
    }

    [Theory]
    [InlineData("COMPLETO")]
    [InlineData("LINEAS")]
    public async Task LaPlantillaExcelEsUnLibro(string p_tipo)
    {
        var respuesta = await Agente.PostAsync($"/ofertas-venta/plantillas/{p_tipo}", null);

        Assert.Equal(200, (int)respuesta.StatusCode);
        // An Excel workbook is a ZIP archive, whose bytes begin with PK; only that signature is
        // checked, not the sheets.
        Assert.Equal("PK"u8.ToArray(), (await respuesta.Content.ReadAsByteArrayAsync())[..2]);
    }

    [Fact]
    public async Task UnaLineaDeUnArticuloQueNoExisteEs404()
    {
        // Posting a line for an unknown article must fail with 404 and leave the seeded chapter at
        // its two lines.
        await Agente.PostAsJsonAsync($"{Revision2}/capitulos/1/lineas", new { gaart_cod = "NO-EXISTE", descrip = "x", c_uni1 = 1m }).Json(404);

        Assert.Equal(2, (await Agente.GetAsync($"{Revision2}/capitulos/1/lineas").Json()).GetArrayLength());
    }

    [Theory]
    [InlineData("/OV/1/revisiones/9")]
    [InlineData("/OV/1/revisiones/2/capitulos/9")]
    [InlineData("/OV/1/revisiones/2/capitulos/9/lineas")]
    [InlineData("/OV/1/revisiones/2/capitulos/1/lineas/9")]
    [InlineData("/OV/2/revisiones/1/direcciones/ENV")]
    public async Task LoQueNoExisteEs404(string p_ruta)
    {
        await Agente.GetAsync(Ofertas + p_ruta).Json(404);
    }

    [Theory]
    [InlineData(Servidor.Cliente, "/OV/3/revisiones/1")]
    [InlineData(Servidor.Cliente, "/OV/3/revisiones/1/capitulos")]
    [InlineData(Servidor.Agente, "/OV/3/revisiones/1/capitulos/1/lineas")]
    [InlineData(Servidor.Agente, "/OV/3/revisiones/1/direcciones")]
    public async Task LaOfertaDeOtroClienteEs403(string p_usuario, string p_ruta)
    {
        // Offer 3 belongs to another customer; the customer is refused the revision and chapters,
        // the agent its lines and addresses.
        await p_servidor.Como(p_usuario).GetAsync(Ofertas + p_ruta).Json(403);
    }

    [Fact]
    public async Task ConfirmarUnaRevisionHaceElPedidoLoImprimeYLoEnviaPorCorreo()
    {
        var n_ofe = await NuevaOferta();
        var revision = $"{Ofertas}/OV/{n_ofe}/revisiones/1";
        // The ENV address is added so the confirmation mail can be found by its street.
        await Agente.PostAsJsonAsync($"{revision}/direcciones/ENV", new { rsocdir_nom = "Obra", dir = "Calle Nueva 5", poblac_nom = "Toledo" }).Json(201);

        var respuesta = await p_servidor.Como(Servidor.Cliente).PostAsJsonAsync($"{revision}/confirmaciones", new { comentario = "Conforme", su_ref_ped = "REF-9" });
        // The response is kept to read Location, then wrapped in a task so Json can be applied as
        // it is on the other calls.
        var pedido = await Task.FromResult(respuesta).Json(201);

        var ruta = respuesta.Headers.Location!.AbsolutePath;
        Assert.Equal($"/pedidos-venta/DAL/01/{pedido.GetProperty("ggpedtip_cod")}/{pedido.GetProperty("n_pedido")}", ruta);
        // The order's lines must follow the offer's lines in order, and the revision must move to
        // ACE.
        Assert.Equal(["TOR-M8", "TUE-M8"], (await Agente.GetAsync($"{ruta}/lineas").Json()).Valores("gaart_cod"));
        Assert.Equal("ACE", (await Agente.GetAsync(revision).Json()).GetProperty("ggestado_cod").GetString());
        // Single fails unless exactly one saved .eml names this order as type-number and holds the
        // shipping street, which keeps mails from other tests out.
        var correo = Directory.GetFiles(p_servidor.CarpetaDeCorreo, "*.eml").Select(File.ReadAllText)
            .Single(c => c.Contains($"{pedido.GetProperty("ggpedtip_cod")}-{pedido.GetProperty("n_pedido")}") && c.Contains("Calle Nueva 5"));
        Assert.Contains("To: cliente@dalrazo.test", correo);
        Assert.Contains("Content-Type: application/pdf", correo);
    }

    [Fact]
    public async Task ConfirmarDosVecesLaMismaRevisionEs403()
    {
        var n_ofe = await NuevaOferta();
        var confirmaciones = $"{Ofertas}/OV/{n_ofe}/revisiones/1/confirmaciones";
        await Agente.PostAsJsonAsync(confirmaciones, new { comentario = "Primera" }).Json(201);
        // Counted after the first confirmation, so the refused second one must add no order.
        var pedidos = (await Agente.GetAsync("/pedidos-venta/DAL/01").Json()).GetArrayLength();

        await Agente.PostAsJsonAsync(confirmaciones, new { comentario = "Segunda" }).Json(403);

        Assert.Equal(pedidos, (await Agente.GetAsync("/pedidos-venta/DAL/01").Json()).GetArrayLength());
    }

    [Fact]
    public async Task LaValidacionDeUnaOfertaNuevaDaLasDescripcionesYElPrecioDelCliente()
    {
        // The offer is sent with JSON Patch operations. The "/capitulos/0/lineas/-" path appends
        // to the end of chapter 0's lines, so TOR-M8 becomes that chapter's first line.
        var peticion = new
        {
            oferta = new { ggclipr_cod = 100, f_ofe = "2026-12-13", capitulos = new[] { new { capitulo = 1, descrip = "A", lineas = Array.Empty<object>() } } },
            operaciones = new object[]
            {
                new { op = "add", path = "/ggofetip_cod", value = "OV" },
                new { op = "add", path = "/ggclipr_cod", value = 100 },
                new { op = "add", path = "/capitulos/0/lineas/-", value = new { gaart_cod = "TOR-M8", c_uni1 = 100 } },
            },
        };

        var oferta = await Agente.PostAsJsonAsync($"{Ofertas}/validaciones", peticion).Json();

        Assert.Equal("Oferta de venta", oferta.GetProperty("ggofetip_des").GetString());
        Assert.Equal("Ferretería Norte", oferta.GetProperty("ggclipr_nom").GetString());
        // The price is not sent; the validation must fill in 0.20, the same price the created
        // offer uses for TOR-M8.
        Assert.Equal(0.20m, oferta.GetProperty("capitulos")[0].GetProperty("lineas")[0].GetProperty("pr_precio").GetDecimal());

        // A chapter sent without lines, and an offer sent without chapters, validate as empty.
        var tipo = new[] { new { op = "add", path = "/ggofetip_cod", value = "OV" } };
        var sinLineas = await Agente.PostAsJsonAsync($"{Ofertas}/validaciones", new { oferta = new { ggclipr_cod = 100, f_ofe = "2026-12-13", capitulos = new[] { new { capitulo = 1, descrip = "A" } } }, operaciones = tipo }).Json();
        Assert.Equal(0, sinLineas.GetProperty("capitulos")[0].GetProperty("lineas").GetArrayLength());
        var sinCapitulos = await Agente.PostAsJsonAsync($"{Ofertas}/validaciones", new { oferta = new { ggclipr_cod = 100, f_ofe = "2026-12-13" }, operaciones = tipo }).Json();
        Assert.Equal(0, sinCapitulos.GetProperty("capitulos").GetArrayLength());
    }
}

/// <summary>Confirming the seeded offer 1 (on a host of its own, as it changes that offer).</summary>
public class OfertaConfirmadaTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    [Fact]
    public async Task ElPedidoConfirmadoLlevaLosDescuentosYRecargosDeLaOferta()
    {
        // The seeded revision 2 holds a RE surcharge; the order made from it must carry exactly
        // the PP discount and the RE surcharge.
        var respuesta = await p_servidor.Como(Servidor.Cliente).PostAsJsonAsync($"/ofertas-venta/DAL/01/OV/1/revisiones/2/confirmaciones", new { comentario = "Conforme" });
        await Task.FromResult(respuesta).Json(201);

        var ruta = respuesta.Headers.Location!.AbsolutePath;
        Assert.Equal(["PP"], (await p_servidor.Como(Servidor.Agente).GetAsync($"{ruta}/descuentos").Json()).Valores("ggdtotip_cod"));
        Assert.Equal(["RE"], (await p_servidor.Como(Servidor.Agente).GetAsync($"{ruta}/recargos").Json()).Valores("ggdtotip_cod"));
    }
}
