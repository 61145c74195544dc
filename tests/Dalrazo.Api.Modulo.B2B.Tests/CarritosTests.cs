/*
 * Drives the shopping cart API for customer users. It covers adding items, reading the cart and
 * its lines, patching and removing lines, emptying the cart, and confirming it into a sales order
 * followed by a confirmation mail. Carrito has the admin create a fresh user of customer 100
 * through /usuarios and returns a client for it with the cart route, whose last segment is a hash
 * of the user's email. Añade then posts items to that route. Because each test owns its cart,
 * tests sharing the Servidor fixture never see each other's lines, and company 02 is used where a
 * cart there must fail with 503.
 */
using System.Net.Http.Json;
using System.Text;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>The shopping carts (/carritos/{grupo}/{empresa}/{id}, customers only): each test works on
/// the cart of a customer user of its own, made through /usuarios.</summary>
public class CarritosTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    /// <summary>A new customer user of customer 100 and the address of its cart in the company.</summary>
    private async Task<(HttpClient Cliente, string Ruta)> Carrito(string p_nombre, string p_emp_cod = "01")
    {
        // A Guid in N format (32 hex digits, no hyphens) makes each email unique, so repeated
        // names and reruns on the same fixture still get distinct users and carts.
        var email = $"{p_nombre}-{Guid.NewGuid():N}@dalrazo.test";
        // The admin creates the user with tip_user C, xxx_cod 100, group DAL and company 01; 201
        // is expected.
        await p_servidor.Como(Servidor.Admin).PostAsJsonAsync("/usuarios",
            new { email, tip_user = "C", xxx_cod = 100, empgrupo_cod = "DAL", emp_cod = "01" }).Json(201);
        // The cart id is the hash IdUsuario.CreaParaEmail gives for the email, the same way the
        // 403 test builds another user's cart id.
        return (p_servidor.Como(email), $"/carritos/DAL/{p_emp_cod}/{IdUsuario.CreaParaEmail(email).Hash}");
    }

    /// <summary>
    /// Posts one line with article code and quantity c_uni1 and returns the raw response, so each
    /// caller chooses the status it expects.
    /// </summary>
    private static Task<HttpResponseMessage> Añade(HttpClient p_cliente, string p_ruta, string p_gaart_cod, decimal p_c_uni1) =>
        p_cliente.PostAsJsonAsync(p_ruta + "/items", new { gaart_cod = p_gaart_cod, c_uni1 = p_c_uni1 });

    [Fact]
    public async Task DameFichaSumaLasLineasConImpuesto()
    {
        var (cliente, ruta) = await Carrito("ficha");
        await Añade(cliente, ruta, "TAL-500", 2).Json(201);

        var carrito = await cliente.GetAsync(ruta).Json();

        // Two TAL-500 at the net 80.91 read later give 2 × 80.91 = 161.82; the total adds 33.98 on
        // top, 195.80.
        Assert.Equal(161.82m, carrito.GetProperty("importe_lineas").GetDecimal());
        Assert.Equal(195.80m, carrito.GetProperty("importe_total").GetDecimal());
        Assert.Equal("EUR", carrito.GetProperty("monedas_cod").GetString());
    }

    [Fact]
    public async Task VaciaQuitaTodasLasLineas()
    {
        var (cliente, ruta) = await Carrito("vacia");
        await Añade(cliente, ruta, "TOR-M8", 10).Json(201);

        // DELETE on the cart route itself, not on an item, answers 204 and leaves the items list
        // empty.
        await cliente.DeleteAsync(ruta).Json(204);

        Assert.Empty((await cliente.GetAsync(ruta + "/items").Json()).EnumerateArray());
    }

    [Fact]
    public async Task DameListaFiltraYOrdenaLasLineas()
    {
        var (cliente, ruta) = await Carrito("lista");
        await Añade(cliente, ruta, "TOR-M8", 10).Json(201);
        await Añade(cliente, ruta, "TUE-M8", 10).Json(201);
        await Añade(cliente, ruta, "ARA-8", 10).Json(201);

        // Lines were added as TOR-M8, TUE-M8, ARA-8; dropping TUE-M8 with <> and ordering by
        // n_item descending leaves ARA-8 before TOR-M8, which holds while item numbers grow in the
        // order of adding.
        var lista = await cliente.GetAsync(ruta + "/items?filtros=gaart_cod<>TUE-M8&orden=n_item:desc").Json();

        Assert.Equal(["ARA-8", "TOR-M8"], lista.Valores("gaart_cod"));
    }

    [Fact]
    public async Task CreaPoneElPrecioDelClienteYSuDireccion()
    {
        var (cliente, ruta) = await Carrito("crea");

        // The response is kept so its Location header can be read after Json has read the body.
        var respuesta = await Añade(cliente, ruta, "TOR-M8", 100);
        var item = await Task.FromResult(respuesta).Json(201);

        // 100 × 0.20 = 20.00, with 0.20 the price of TOR-M8 for customer 100 that ArticulosTests
        // also expects.
        Assert.Equal(0.20m, item.GetProperty("pr_precio").GetDecimal());
        Assert.Equal(20.00m, item.GetProperty("importe").GetDecimal());
        // Location ends with the cart route, /items/ and the new n_item.
        Assert.EndsWith($"{ruta}/items/{item.GetProperty("n_item").GetInt32()}", respuesta.Headers.Location!.ToString());
    }

    [Fact]
    public async Task DameFichaItemDaLaLineaConSuPrecioNeto()
    {
        var (cliente, ruta) = await Carrito("fichaitem");
        var n_item = (await Añade(cliente, ruta, "TAL-500", 1).Json(201)).GetProperty("n_item").GetInt32();

        var item = await cliente.GetAsync($"{ruta}/items/{n_item}").Json();

        // 80.91 equals the catalogue's pr_neto of TAL-500 for customer 100.
        Assert.Equal(80.91m, item.GetProperty("pr_neto").GetDecimal());
        Assert.Equal("Taladro percutor 500 W", item.GetProperty("gaart_des").GetString());
    }

    [Fact]
    public async Task ModificaCambiaLaCantidadYElImporte()
    {
        var (cliente, ruta) = await Carrito("modifica");
        var n_item = (await Añade(cliente, ruta, "TUE-M8", 10).Json(201)).GetProperty("n_item").GetInt32();

        // A JSON Patch array with one replace of /c_uni1; the answer is the changed line.
        var item = await cliente.PatchAsync($"{ruta}/items/{n_item}",
            new StringContent("""[{"op":"replace","path":"/c_uni1","value":30}]""", Encoding.UTF8, "application/json")).Json();

        Assert.Equal(30m, item.GetProperty("c_uni1").GetDecimal());
        // 30 units come to 3.00, so TUE-M8 costs 0.10 a unit for this customer.
        Assert.Equal(3.00m, item.GetProperty("importe").GetDecimal());
    }

    [Fact]
    public async Task EliminaQuitaLaLinea()
    {
        var (cliente, ruta) = await Carrito("elimina");
        var n_item = (await Añade(cliente, ruta, "ARA-8", 10).Json(201)).GetProperty("n_item").GetInt32();

        await cliente.DeleteAsync($"{ruta}/items/{n_item}").Json(204);

        // Once deleted, the same item number answers 404.
        await cliente.GetAsync($"{ruta}/items/{n_item}").Json(404);
    }

    [Fact]
    public async Task ConfirmaHaceElPedidoQueMuestranLosPedidosDeVentaYVaciaElCarrito()
    {
        var (cliente, ruta) = await Carrito("confirma");
        await Añade(cliente, ruta, "TAL-500", 2).Json(201);
        await Añade(cliente, ruta, "TOR-M8", 100).Json(201);

        // The confirm body carries the comment and su_ref_ped, and the answer is the new order.
        var pedido = await cliente.PostAsJsonAsync(ruta + "/confirma", new { comentario = "Por la mañana", su_ref_ped = "REF-9" }).Json();

        Assert.Equal("PV", pedido.GetProperty("ggpedtip_cod").GetString());
        // 2 × 80.91 + 100 × 0.20 = 161.82 + 20.00 = 181.82.
        Assert.Equal(181.82m, pedido.GetProperty("importe_lineas").GetDecimal());
        var n_pedido = pedido.GetProperty("n_pedido").GetInt32();
        // The order is then read through /pedidos-venta by its PV type and number, as the same
        // customer user, and keeps the reference and both lines in the order they were added.
        var ficha = await cliente.GetAsync($"/pedidos-venta/DAL/01/PV/{n_pedido}").Json();
        Assert.Equal("REF-9", ficha.GetProperty("su_ref_ped").GetString());
        Assert.Equal(["TAL-500", "TOR-M8"], (await cliente.GetAsync($"/pedidos-venta/DAL/01/PV/{n_pedido}/lineas").Json()).Valores("gaart_cod"));
        // Confirming leaves the cart empty.
        Assert.Empty((await cliente.GetAsync(ruta + "/items").Json()).EnumerateArray());
    }

    [Fact]
    public async Task ElCorreoDeConfirmacionLlevaElPedidoYSuPdf()
    {
        var (cliente, ruta) = await Carrito("correo");
        await Añade(cliente, ruta, "TUE-M8", 10).Json(201);

        // rsocdir_cod 1 is sent with the order; the mail must show Rúa do Porto 12, the address on
        // the card of customer 100.
        var n_pedido = (await cliente.PostAsJsonAsync(ruta + "/confirma", new { su_ref_ped = "REF-CORREO", rsocdir_cod = "1" }).Json()).GetProperty("n_pedido").GetInt32();

        // Every mail the fixture sends lands in one folder, so Single keeps the mail whose
        // recipient starts with correo- and that carries REF-CORREO; none or more than one fails
        // the test.
        var eml = Directory.GetFiles(p_servidor.CarpetaDeCorreo, "*.eml").Select(File.ReadAllText)
            .Single(t => t.Contains("To: correo-") && t.Contains("REF-CORREO"));
        Assert.Contains("From: pedidos@dalrazo.test", eml);
        // The subject contains an ó, so it is sent as a MIME encoded word: UTF-8 bytes in Base64
        // between =?utf-8?B? and ?=.
        Assert.Contains("Subject: =?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes($"Confirmación de su pedido PV-{n_pedido}")) + "?=", eml);
        Assert.Contains($"<strong>PV-{n_pedido}</strong>", eml);
        Assert.Contains("Rúa do Porto 12<br>", eml);
        // The order PDF is attached under the PV number.
        Assert.Contains($"Content-Type: application/pdf; name=\"PV-{n_pedido}\"", eml);
        // No '{' may remain anywhere in the raw mail, headers or body.
        Assert.DoesNotContain("{", eml);
    }

    [Fact]
    public async Task ConfirmarUnCarritoVacioEs400()
    {
        var (cliente, ruta) = await Carrito("vacio");

        // A cart with no lines cannot be confirmed: 400.
        await cliente.PostAsJsonAsync(ruta + "/confirma", new { }).Json(400);
    }

    [Fact]
    public async Task ConfirmarEnUnaEmpresaSinTipoDeOfertaDelCarritoEs503()
    {
        // In company 02 confirming an empty cart answers 503, not the 400 of company 01, so the
        // missing offer type is caught before the empty cart.
        var (cliente, ruta) = await Carrito("sinajustes", "02");

        await cliente.PostAsJsonAsync(ruta + "/confirma", new { }).Json(503);
    }

    /// <summary>
    /// Each cart route and verb, aimed at the cart of the fixture's customer user, must answer 403
    /// to a different user, even though both are users of customer 100.
    /// </summary>
    [Theory]
    [InlineData("GET", "")]
    [InlineData("DELETE", "")]
    [InlineData("GET", "/items")]
    [InlineData("POST", "/items")]
    [InlineData("GET", "/items/1")]
    [InlineData("PATCH", "/items/1")]
    [InlineData("DELETE", "/items/1")]
    [InlineData("POST", "/confirma")]
    public async Task ElCarritoDeOtroUsuarioEs403(string p_verbo, string p_ruta)
    {
        var (cliente, _) = await Carrito("ajeno");
        // The target cart is that of Servidor.Cliente, with its id built as in Carrito.
        var otro = IdUsuario.CreaParaEmail(Servidor.Cliente).Hash;
        // Bodies match what each route takes: an item for /items, a patch of c_uni1 for /items/1,
        // and an empty object for the confirm.
        var cuerpo = p_ruta switch
        {
            "/items" => """{"gaart_cod":"TOR-M8","c_uni1":1}""",
            "/items/1" => """[{"op":"replace","path":"/c_uni1","value":2}]""",
            _ => "{}",
        };

        await cliente.SendAsync(new HttpRequestMessage(new HttpMethod(p_verbo), $"/carritos/DAL/01/{otro}{p_ruta}")
        {
            Content = p_verbo is "POST" or "PATCH" ? new StringContent(cuerpo, Encoding.UTF8, "application/json") : null,
        }).Json(403);
    }

    /// <summary>
    /// An unknown article in company 01 gives 404; an existing article in company 02, which has no
    /// cart set up, gives 503.
    /// </summary>
    [Theory]
    [InlineData("NO-EXISTE", 404)]
    [InlineData("TOR-M8", 503)]
    public async Task AñadirAUnaEmpresaSinCarritoOUnArticuloQueNoExisteSeRechaza(string p_gaart_cod, int p_estado)
    {
        // Company 02 is used for the 503 case and 01 otherwise.
        var (cliente, ruta) = await Carrito($"rechazo{p_estado}", p_estado == 503 ? "02" : "01");

        await Añade(cliente, ruta, p_gaart_cod, 1).Json(p_estado);
    }
}
