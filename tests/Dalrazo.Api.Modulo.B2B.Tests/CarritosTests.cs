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
        var email = $"{p_nombre}-{Guid.NewGuid():N}@dalrazo.test";
        await p_servidor.Como(Servidor.Admin).PostAsJsonAsync("/usuarios",
            new { email, tip_user = "C", xxx_cod = 100, empgrupo_cod = "DAL", emp_cod = "01" }).Json(201);
        return (p_servidor.Como(email), $"/carritos/DAL/{p_emp_cod}/{IdUsuario.CreaParaEmail(email).Hash}");
    }

    private static Task<HttpResponseMessage> Añade(HttpClient p_cliente, string p_ruta, string p_gaart_cod, decimal p_c_uni1) =>
        p_cliente.PostAsJsonAsync(p_ruta + "/items", new { gaart_cod = p_gaart_cod, c_uni1 = p_c_uni1 });

    [Fact]
    public async Task DameFichaSumaLasLineasConImpuesto()
    {
        var (cliente, ruta) = await Carrito("ficha");
        await Añade(cliente, ruta, "TAL-500", 2).Json(201);

        var carrito = await cliente.GetAsync(ruta).Json();

        Assert.Equal(161.82m, carrito.GetProperty("importe_lineas").GetDecimal());
        Assert.Equal(195.80m, carrito.GetProperty("importe_total").GetDecimal());
        Assert.Equal("EUR", carrito.GetProperty("monedas_cod").GetString());
    }

    [Fact]
    public async Task VaciaQuitaTodasLasLineas()
    {
        var (cliente, ruta) = await Carrito("vacia");
        await Añade(cliente, ruta, "TOR-M8", 10).Json(201);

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

        var lista = await cliente.GetAsync(ruta + "/items?filtros=gaart_cod<>TUE-M8&orden=n_item:desc").Json();

        Assert.Equal(["ARA-8", "TOR-M8"], lista.Valores("gaart_cod"));
    }

    [Fact]
    public async Task CreaPoneElPrecioDelClienteYSuDireccion()
    {
        var (cliente, ruta) = await Carrito("crea");

        var respuesta = await Añade(cliente, ruta, "TOR-M8", 100);
        var item = await Task.FromResult(respuesta).Json(201);

        Assert.Equal(0.20m, item.GetProperty("pr_precio").GetDecimal());
        Assert.Equal(20.00m, item.GetProperty("importe").GetDecimal());
        Assert.EndsWith($"{ruta}/items/{item.GetProperty("n_item").GetInt32()}", respuesta.Headers.Location!.ToString());
    }

    [Fact]
    public async Task DameFichaItemDaLaLineaConSuPrecioNeto()
    {
        var (cliente, ruta) = await Carrito("fichaitem");
        var n_item = (await Añade(cliente, ruta, "TAL-500", 1).Json(201)).GetProperty("n_item").GetInt32();

        var item = await cliente.GetAsync($"{ruta}/items/{n_item}").Json();

        Assert.Equal(80.91m, item.GetProperty("pr_neto").GetDecimal());
        Assert.Equal("Taladro percutor 500 W", item.GetProperty("gaart_des").GetString());
    }

    [Fact]
    public async Task ModificaCambiaLaCantidadYElImporte()
    {
        var (cliente, ruta) = await Carrito("modifica");
        var n_item = (await Añade(cliente, ruta, "TUE-M8", 10).Json(201)).GetProperty("n_item").GetInt32();

        var item = await cliente.PatchAsync($"{ruta}/items/{n_item}",
            new StringContent("""[{"op":"replace","path":"/c_uni1","value":30}]""", Encoding.UTF8, "application/json")).Json();

        Assert.Equal(30m, item.GetProperty("c_uni1").GetDecimal());
        Assert.Equal(3.00m, item.GetProperty("importe").GetDecimal());
    }

    [Fact]
    public async Task EliminaQuitaLaLinea()
    {
        var (cliente, ruta) = await Carrito("elimina");
        var n_item = (await Añade(cliente, ruta, "ARA-8", 10).Json(201)).GetProperty("n_item").GetInt32();

        await cliente.DeleteAsync($"{ruta}/items/{n_item}").Json(204);

        await cliente.GetAsync($"{ruta}/items/{n_item}").Json(404);
    }

    [Theory]
    [InlineData("GET", "")]
    [InlineData("DELETE", "")]
    [InlineData("GET", "/items")]
    [InlineData("GET", "/items/1")]
    public async Task ElCarritoDeOtroUsuarioEs403(string p_verbo, string p_ruta)
    {
        var (cliente, _) = await Carrito("ajeno");
        var otro = IdUsuario.CreaParaEmail(Servidor.Cliente).Hash;

        await cliente.SendAsync(new HttpRequestMessage(new HttpMethod(p_verbo), $"/carritos/DAL/01/{otro}{p_ruta}")).Json(403);
    }

    [Theory]
    [InlineData("NO-EXISTE", 404)]
    [InlineData("TOR-M8", 503)]
    public async Task AñadirAUnaEmpresaSinCarritoOUnArticuloQueNoExisteSeRechaza(string p_gaart_cod, int p_estado)
    {
        var (cliente, ruta) = await Carrito($"rechazo{p_estado}", p_estado == 503 ? "02" : "01");

        await Añade(cliente, ruta, p_gaart_cod, 1).Json(p_estado);
    }
}
