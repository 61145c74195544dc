/*
 * Exercises the sales-order endpoints over HTTP against one in-process host that xUnit shares
 * across every test in the class. Each request signs in as the customer or the agent through Como,
 * and the Json extension checks the status code before it parses the body. Tests that change data
 * first build their own order with CreaPedido, so seeded orders 1, 2 and 3 keep the values the
 * read-only tests assert. The expected amounts follow from the seeded prices, discounts and
 * surcharges, so changing the seed changes these asserts.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>Sales orders: header, lines, addresses, discounts, surcharges, copies, validation,
/// printing and Excel templates. Seed: order PV 1 of customer 100 (pending), PV 2 of customer 101
/// (served), PV 3 of customer 200 (agent 2).</summary>
public class PedidosVentaTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    /// <summary>
    /// Base path of every request in this class except the Excel template one, which lives outside
    /// the group and company segments.
    /// </summary>
    private const string Ruta = "/pedidos-venta/DAL/01";

    /// <summary>
    /// JSON Patch bodies need this media type; the PATCH tests build their operation lists as raw
    /// JSON text and send them through here.
    /// </summary>
    private static StringContent Parche(string p_json) => new(p_json, Encoding.UTF8, "application/json-patch+json");

    /// <summary>A new pending order of customer 100 with one line of 10 TOR-M8; answers its number.</summary>
    private async Task<int> CreaPedido()
    {
        // Posts as the customer and requires 201, so a failed creation stops the calling test here
        // rather than later. The order carries only a shipping address, which is why the billing
        // address can still be created afterwards.
        var pedido = await p_servidor.Como(Servidor.Cliente).PostAsJsonAsync(Ruta, new
        {
            ggpedtip_cod = "PV",
            ggclipr_cod = 100,
            f_pedido = "2026-12-01",
            portpag = "PAGADOS",
            lineas = new[] { new { gaart_cod = "TOR-M8", c_uni1 = 10 } },
            dirEnvio = new { rsocdir_nom = "Almacén", dir = "Calle Mayor 12", email = "almacen@norte.test" },
        }).Json(201);
        // Only the number is returned; callers build every later URL from it.
        return pedido.GetProperty("n_pedido").GetInt32();
    }

    [Fact]
    public async Task ElClienteVeSoloSusPedidos()
    {
        // The filter asks for PV orders only; the customer's visibility alone must keep other
        // customers' orders out.
        var lista = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Ruta}?filtros=ggpedtip_cod=PV").Json();

        // Valores turns each value into text, so the numeric customer code is compared as "100";
        // every row must belong to the signed-in customer.
        Assert.All(lista.Valores("ggclipr_cod"), c => Assert.Equal("100", c));
        Assert.Contains("1", lista.Valores("n_pedido"));
    }

    [Fact]
    public async Task CreaUnPedidoConNumeroNuevoYPreciosDelCliente()
    {
        var n_pedido = await CreaPedido();

        var pedido = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Ruta}/PV/{n_pedido}").Json();
        // Seed orders take numbers 1 to 3, so a fresh order must be numbered after them.
        Assert.True(n_pedido > 3);
        // A new order starts in the pending state.
        Assert.Equal("PEN", pedido.GetProperty("ggestado_cod").GetString());
        // 10 × 0,20 (customer 100's own price).
        Assert.Equal(2.00m, pedido.GetProperty("importe_lineas").GetDecimal());
    }

    [Fact]
    public async Task LaCargaInicialDaLosValoresDeUnPedidoNuevo()
    {
        var cliente = p_servidor.Como(Servidor.Cliente);
        // The initial load gives the defaults for an order that does not exist yet.
        var carga = await cliente.GetAsync($"{Ruta}/carga-inicial").Json();

        Assert.Equal("PV", carga.GetProperty("ggpedtip_cod").GetString());
        Assert.Equal("Pendiente", carga.GetProperty("ggestado_des").GetString());
        // The default customer name must equal that of seed order 1, which belongs to the
        // signed-in customer 100.
        Assert.Equal((await cliente.GetAsync($"{Ruta}/PV/1").Json()).GetProperty("ggclipr_nom").GetString(), carga.GetProperty("ggclipr_nom").GetString());
    }

    [Fact]
    public async Task LaFichaSumaLasLineasDescuentosYRecargos()
    {
        // Read as the agent, who may see customer 100's order.
        var pedido = await p_servidor.Como(Servidor.Agente).GetAsync($"{Ruta}/PV/1").Json();

        // Lines 30,00; 2 % discount; 5,2 % surcharge and 21 % tax on the 29,40 left.
        Assert.Equal(30.00m, pedido.GetProperty("importe_lineas").GetDecimal());
        // Discount: 30,00 × 2 % = 0,60, leaving 29,40.
        Assert.Equal(0.60m, pedido.GetProperty("importe_dto").GetDecimal());
        // Surcharge: 29,40 × 5,2 % = 1,5288, rounded to 1,53.
        Assert.Equal(1.53m, pedido.GetProperty("importe_rec").GetDecimal());
        // Tax 29,40 × 21 % = 6,174 → 6,17; total 29,40 + 1,53 + 6,17 = 37,10, so the tax is not
        // charged on the surcharge.
        Assert.Equal(37.10m, pedido.GetProperty("importe_total").GetDecimal());
    }

    [Fact]
    public async Task ActualizaLaCabecera()
    {
        var n_pedido = await CreaPedido();

        // Two replace operations in one patch; the response is the updated header.
        var pedido = await p_servidor.Como(Servidor.Cliente)
            .PatchAsync($"{Ruta}/PV/{n_pedido}", Parche("""[{"op":"replace","path":"/atte","value":"Sra. Gómez"},{"op":"replace","path":"/ggmenvio_cod","value":"AGE"}]""")).Json();

        Assert.Equal("Sra. Gómez", pedido.GetProperty("atte").GetString());
        // Only the shipping-method code was sent; its description is filled from that code.
        Assert.Equal("Agencia de transporte", pedido.GetProperty("ggmenvio_des").GetString());
    }

    [Fact]
    public async Task UnPedidoBorradoYaNoExiste()
    {
        var n_pedido = await CreaPedido();
        var cliente = p_servidor.Como(Servidor.Cliente);

        // 204 has an empty body, so Json returns a default element and only the status is checked.
        await cliente.DeleteAsync($"{Ruta}/PV/{n_pedido}").Json(204);

        // Both the order and its lines answer 404 once the order is deleted.
        await cliente.GetAsync($"{Ruta}/PV/{n_pedido}").Json(404);
        await cliente.GetAsync($"{Ruta}/PV/{n_pedido}/lineas").Json(404);
    }

    [Fact]
    public async Task LaCopiaRecalculaLosPreciosParaElOtroCliente()
    {
        // The copy targets customer 101 and asks for prices to be recalculated.
        var respuesta = await p_servidor.Como(Servidor.Agente)
            .PostAsJsonAsync($"{Ruta}/PV/1/copias", new { ggclipr_cod = 101, f_ped = "2026-12-05", recalcula = "RECALCULA" });
        // Wrapping the response already received lets Json check 201 and parse it, while respuesta
        // stays available for its Location header.
        var copia = await Task.FromResult(respuesta).Json(201);

        var n_pedido = copia.GetProperty("n_pedido").GetInt32();
        // Location must point to the new copy's own URL.
        Assert.EndsWith($"{Ruta}/PV/{n_pedido}", respuesta.Headers.Location!.AbsolutePath);
        var lineas = await p_servidor.Como(Servidor.Agente).GetAsync($"{Ruta}/PV/{n_pedido}/lineas").Json();
        // TOR-M8 at the general price (0,25) instead of customer 100's (0,20).
        Assert.Equal(["0.25", "0.10"], lineas.Valores("pr_precio"));
        Assert.Equal(101, copia.GetProperty("ggclipr_cod").GetInt32());
    }

    [Fact]
    public async Task ListaLasLineas()
    {
        // Line order of seed order 1: TOR-M8 first, then TUE-M8.
        var lineas = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Ruta}/PV/1/lineas").Json();

        Assert.Equal(["TOR-M8", "TUE-M8"], lineas.Valores("gaart_cod"));
    }

    [Fact]
    public async Task DaUnaLinea()
    {
        var linea = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Ruta}/PV/1/lineas/1").Json();

        Assert.Equal(20.00m, linea.GetProperty("importe").GetDecimal());
    }

    [Fact]
    public async Task UnaLineaNuevaTomaDescripcionYPrecioDelArticulo()
    {
        var n_pedido = await CreaPedido();

        // Only article and quantity are sent; description and price must come from the article.
        var linea = await p_servidor.Como(Servidor.Agente).PostAsJsonAsync($"{Ruta}/PV/{n_pedido}/lineas", new { gaart_cod = "ARA-8", c_uni1 = 200 }).Json(201);

        Assert.Equal(2, linea.GetProperty("n_lin").GetInt32());
        Assert.Equal("Arandela plana 8 mm", linea.GetProperty("descrip").GetString());
        // 200 units for 10,00 means 0,05 each.
        Assert.Equal(10.00m, linea.GetProperty("importe").GetDecimal());
    }

    [Fact]
    public async Task ActualizaLaCantidadDeUnaLinea()
    {
        var n_pedido = await CreaPedido();

        var linea = await p_servidor.Como(Servidor.Agente)
            .PatchAsync($"{Ruta}/PV/{n_pedido}/lineas/1", Parche("""[{"op":"replace","path":"/c_uni1","value":20}]""")).Json();

        // Twenty units at customer 100's 0,20 give 4,00.
        Assert.Equal(4.00m, linea.GetProperty("importe").GetDecimal());
    }

    [Fact]
    public async Task BorraUnaLinea()
    {
        var n_pedido = await CreaPedido();
        var agente = p_servidor.Como(Servidor.Agente);

        // Removes the only line the order was created with.
        await agente.DeleteAsync($"{Ruta}/PV/{n_pedido}/lineas/1").Json(204);

        await agente.GetAsync($"{Ruta}/PV/{n_pedido}/lineas/1").Json(404);
    }

    [Fact]
    public async Task ListaLasDirecciones()
    {
        // Seed order 1 has both address kinds, listed ENV then FAC.
        var direcciones = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Ruta}/PV/1/direcciones").Json();

        Assert.Equal(["ENV", "FAC"], direcciones.Valores("tipo"));
    }

    [Fact]
    public async Task DaUnaDireccion()
    {
        var direccion = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Ruta}/PV/1/direcciones/FAC").Json();

        Assert.Equal("Avenida del Puerto 3", direccion.GetProperty("dir").GetString());
    }

    [Fact]
    public async Task ActualizaUnaDireccion()
    {
        var n_pedido = await CreaPedido();

        var direccion = await p_servidor.Como(Servidor.Cliente)
            .PatchAsync($"{Ruta}/PV/{n_pedido}/direcciones/ENV", Parche("""[{"op":"replace","path":"/poblac_nom","value":"Getxo"}]""")).Json();

        Assert.Equal("Getxo", direccion.GetProperty("poblac_nom").GetString());
    }

    [Fact]
    public async Task CreaLaDireccionQueFalta()
    {
        var n_pedido = await CreaPedido();
        var cliente = p_servidor.Como(Servidor.Cliente);

        // CreaPedido sends no billing address, so this POST creates it and expects 201.
        await cliente.PostAsJsonAsync($"{Ruta}/PV/{n_pedido}/direcciones/FAC", new { rsocdir_nom = "Ferretería Norte S.L.", dir = "Avenida del Puerto 3", email = "facturas@norte.test" }).Json(201);

        // Reading it back confirms the address was stored, not just echoed.
        var direccion = await cliente.GetAsync($"{Ruta}/PV/{n_pedido}/direcciones/FAC").Json();
        Assert.Equal("facturas@norte.test", direccion.GetProperty("email").GetString());
    }

    [Fact]
    public async Task ListaLosDescuentos()
    {
        var descuentos = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Ruta}/PV/1/descuentos").Json();

        // Seed order 1 has a single discount, of type PP.
        Assert.Equal(["PP"], descuentos.Valores("ggdtotip_cod"));
    }

    [Fact]
    public async Task ListaLosRecargos()
    {
        var recargos = await p_servidor.Como(Servidor.Cliente).GetAsync($"{Ruta}/PV/1/recargos").Json();

        Assert.Equal(["RE"], recargos.Valores("ggdtotip_cod"));
        // The surcharge base is the lines after discount: 30,00 − 0,60 = 29,40.
        Assert.Equal(29.40m, recargos[0].GetProperty("base").GetDecimal());
    }

    [Fact]
    public async Task ImprimeElPedidoEnPdf()
    {
        // Printing is a POST with no body.
        var respuesta = await p_servidor.Como(Servidor.Cliente).PostAsync($"{Ruta}/PV/1/pdf", null);

        var contenido = await respuesta.Content.ReadAsByteArrayAsync();
        // The status is checked after reading the body so the bytes exist even when the call
        // fails.
        Assert.Equal(200, (int)respuesta.StatusCode);
        Assert.Equal("application/pdf", respuesta.Content.Headers.ContentType?.MediaType);
        // A PDF file starts with the four bytes "%PDF".
        Assert.Equal("%PDF"u8.ToArray(), contenido[..4]);
    }

    [Theory]
    [InlineData("LINEAS")]
    public async Task LaPlantillaExcelEsUnLibro(string p_tipo)
    {
        // Templates are addressed by type only, outside the group and company path.
        var respuesta = await p_servidor.Como(Servidor.Cliente).PostAsync($"/pedidos-venta/plantillas/{p_tipo}", null);

        var contenido = await respuesta.Content.ReadAsByteArrayAsync();
        Assert.Equal(200, (int)respuesta.StatusCode);
        // An xlsx workbook is a ZIP package, whose files start with "PK".
        Assert.Equal("PK"u8.ToArray(), contenido[..2]);
    }

    [Fact]
    public async Task LaValidacionDerivaDescripcionYPrecioDeUnaLineaNueva()
    {
        // The validation endpoint takes an order plus patch operations and answers the order after
        // applying them, with derived values filled in; the order here starts with no lines.
        var pedido = await p_servidor.Como(Servidor.Agente).PostAsJsonAsync($"{Ruta}/validaciones", new
        {
            pedido = new { ggpedtip_cod = "PV", ggclipr_cod = 100, f_pedido = "2026-12-01", portpag = "PAGADOS", lineas = Array.Empty<object>() },
            operaciones = new object[] { new { op = "add", path = "/lineas/-", value = new { gaart_cod = "TOR-M8", c_uni1 = 10 } } },
        }).Json();

        var linea = pedido.GetProperty("lineas")[0];
        Assert.Equal("Tornillo hexagonal M8", linea.GetProperty("descrip").GetString());
        Assert.Equal(0.20m, linea.GetProperty("pr_precio").GetDecimal());
        // The warehouse code is derived as well, not only description and price.
        Assert.Equal("CEN", linea.GetProperty("gaalmnom_cod").GetString());
    }

    [Theory]
    [InlineData(null)]
    [InlineData(1)]
    public async Task UnaFechaNuevaQuitaLaLineaSinArticuloYRepreciaLaSiguiente(int? p_n_pedido)
    {
        // Runs for an unsaved order (null number) and for seed order 1, so both cases follow the
        // same rule.
        var pedido = await p_servidor.Como(Servidor.Agente).PostAsJsonAsync($"{Ruta}/validaciones", new
        {
            pedido = new
            {
                ggpedtip_cod = "PV", n_pedido = p_n_pedido, ggclipr_cod = 100, f_pedido = "2026-12-01", portpag = "PAGADOS",
                lineas = new object[] { new { n_lin = 1, gaart_cod = "NOPE", c_uni1 = 5 }, new { n_lin = 2, gaart_cod = "TOR-M8", c_uni1 = 10, pr_precio = 9.99 } },
            },
            operaciones = new object[] { new { op = "replace", path = "/f_pedido", value = "2026-12-02" } },
        }).Json();

        var lineas = pedido.GetProperty("lineas");
        // Changing the date drops the line whose article is unknown.
        Assert.Equal(["TOR-M8"], lineas.Valores("gaart_cod"));
        // The remaining line's 9,99 is replaced by customer 100's price of 0,20.
        Assert.Equal(0.20m, lineas[0].GetProperty("pr_precio").GetDecimal());
    }

    [Theory]
    [InlineData("NOPE", 5, 404)]
    [InlineData("TOR-M8", 0, 400)]
    public async Task UnaLineaNoValidaNoCreaElPedido(string p_gaart_cod, int p_c_uni1, int p_estado)
    {
        var cliente = p_servidor.Como(Servidor.Cliente);
        // Counts the orders visible to the customer before the failed POST.
        var antes = (await cliente.GetAsync(Ruta).Json()).GetArrayLength();

        await cliente.PostAsJsonAsync(Ruta, new
        {
            ggpedtip_cod = "PV",
            ggclipr_cod = 100,
            portpag = "PAGADOS",
            lineas = new[] { new { gaart_cod = p_gaart_cod, c_uni1 = p_c_uni1 } },
        }).Json(p_estado);

        // The same count afterwards shows the rejected order left nothing stored.
        Assert.Equal(antes, (await cliente.GetAsync(Ruta).Json()).GetArrayLength());
    }

    [Fact]
    public async Task LaAuditoriaDevuelveLasLineasNoValidas()
    {
        // With auditar=true the whole line list is checked and the invalid lines come back in a
        // 400 answer.
        var error = await p_servidor.Como(Servidor.Cliente).PostAsJsonAsync($"{Ruta}?auditar=true", new
        {
            ggpedtip_cod = "PV",
            ggclipr_cod = 100,
            portpag = "PAGADOS",
            lineas = new[] { new { gaart_cod = "TOR-M8", c_uni1 = 3 }, new { gaart_cod = "NOPE", c_uni1 = 1 } },
        }).Json(400);

        // Only the second line (index 1, the unknown article) is reported; the valid TOR-M8 line
        // at index 0 is not.
        Assert.Equal(["1"], error.GetProperty("lineas").Valores("indice"));
    }

    [Theory]
    [InlineData("GET", "/PV/3")]
    [InlineData("GET", "/PV/3/lineas")]
    [InlineData("DELETE", "/PV/3")]
    public async Task UnPedidoDeOtroClienteNoSePermite(string p_metodo, string p_ruta)
    {
        // Building the request from the method name lets one theory cover GET and DELETE; order 3
        // belongs to customer 200, not the signed-in customer.
        await p_servidor.Como(Servidor.Cliente).SendAsync(new HttpRequestMessage(new HttpMethod(p_metodo), Ruta + p_ruta)).Json(403);
    }

    [Fact]
    public async Task UnPedidoParaOtroClienteNoSePermite()
    {
        // A customer cannot create an order for customer 200; the request is refused with 403
        // before any line is checked.
        await p_servidor.Como(Servidor.Cliente).PostAsJsonAsync(Ruta, new
        {
            ggpedtip_cod = "PV",
            ggclipr_cod = 200,
            portpag = "PAGADOS",
            lineas = new[] { new { gaart_cod = "TOR-M8", c_uni1 = 3 } },
        }).Json(403);
    }

    [Fact]
    public async Task UnPedidoServidoNoSeModifica()
    {
        // Order 2 is served, so even the agent may not patch it.
        await p_servidor.Como(Servidor.Agente)
            .PatchAsync($"{Ruta}/PV/2", Parche("""[{"op":"replace","path":"/atte","value":"X"}]""")).Json(403);
    }
}
