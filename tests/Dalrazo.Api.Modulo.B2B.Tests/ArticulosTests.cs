/*
 * Checks the article endpoints under /articulos/DAL for company 01: the paged list, the card with
 * a price that depends on the customer, images, related articles, accessories, the document search
 * list and the 404 problem answer. The price case runs as customer and as agent, with and without
 * naming a customer through ggclipr_cod. It expects 403 when the named customer belongs to someone
 * else and 404 when that customer does not exist.
 */
namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>Articles: list, sheet, images, related articles, accessories and the document search
/// list, with the prices and stock of the customer that asks or that the query names.</summary>
public class ArticulosTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    [Fact]
    public async Task LaListaPaginaLosArticulosDeLaEmpresa()
    {
        // Three per page; formatoImagen=F is asked for and the image URL comes back under
        // /imagenes/F/.
        var respuesta = await p_servidor.Como(Servidor.Cliente).GetAsync("/articulos/DAL?emp_cod=01&elementos=3&formatoImagen=F");
        var lista = await Task.FromResult(respuesta).Json();

        Assert.Equal(["TOR-M8", "TUE-M8", "ARA-8"], lista.Valores("gaart_cod"));
        Assert.Equal("/imagenes/F/tor-m8.png", lista[0].GetProperty("imagen").GetString());
        // With three articles on page 1 there is a next page, linked as pagina=2.
        Assert.EndsWith("pagina=2", respuesta.Headers.GetValues("pagina-siguiente").Single());
    }

    /// <summary>
    /// A customer naming nobody gets its own price; the agent naming 101 or 100 gets 0.25 or 0.20,
    /// so prices differ by customer; a customer naming 101, or the agent naming 200 of agent 2,
    /// gets 403; naming 999 gets 404.
    /// </summary>
    [Theory]
    [InlineData(Servidor.Cliente, "", 200, "0.20")]
    [InlineData(Servidor.Agente, "&ggclipr_cod=101", 200, "0.25")]
    [InlineData(Servidor.Agente, "&ggclipr_cod=100", 200, "0.20")]
    [InlineData(Servidor.Cliente, "&ggclipr_cod=101", 403, null)]
    [InlineData(Servidor.Agente, "&ggclipr_cod=200", 403, null)]
    [InlineData(Servidor.Agente, "&ggclipr_cod=999", 404, null)]
    public async Task LaFichaLlevaElPrecioDelCliente(string p_usuario, string p_cliente, int p_estado, string? p_precio)
    {
        var ficha = await p_servidor.Como(p_usuario).GetAsync("/articulos/DAL/TOR-M8?emp_cod=01" + p_cliente).Json(p_estado);

        // Failing cases carry no price to check. JsonElement.ToString gives a number's raw JSON
        // text, so the price must be written with its trailing zero, 0.20.
        if (p_precio is not null)
            Assert.Equal(p_precio, ficha.GetProperty("pr_precio").ToString());
    }

    [Fact]
    public async Task LasImagenesSonLasDelArticulo()
    {
        var imagenes = await p_servidor.Como(Servidor.Agente).GetAsync("/articulos/DAL/TOR-M8/imagenes?emp_cod=01").Json();

        // The main URL and the thread URL come in this order.
        Assert.Equal(["/imagenes/F/tor-m8.png", "/imagenes/F/tor-m8-rosca.png"], imagenes.Valores("url"));
    }

    [Fact]
    public async Task LosRelacionadosSonLosDelArticulo()
    {
        var relacionados = await p_servidor.Como(Servidor.Cliente).GetAsync("/articulos/DAL/TOR-M8/relacionados?emp_cod=01").Json();

        Assert.Equal(["TUE-M8"], relacionados.Valores("gaart_cod"));
    }

    [Fact]
    public async Task LosAccesoriosLlevanSuDisponibilidad()
    {
        var accesorios = await p_servidor.Como(Servidor.Cliente).GetAsync("/articulos/DAL/TOR-M8/accesorios?emp_cod=01").Json();

        Assert.Equal(["ARA-8"], accesorios.Valores("gaart_cod"));
        // The accessory carries availability code L.
        Assert.Equal(["L"], accesorios.Valores("disponibilidad"));
    }

    [Fact]
    public async Task LaBusquedaDeDocumentosFiltraPorDescripcion()
    {
        // filtros takes field=value, here gaart_des with the whole description of TUE-M8.
        var articulos = await p_servidor.Como(Servidor.Agente).GetAsync("/articulos/DAL/documentosBusquedas?emp_cod=01&formatoImagen=L&filtros=gaart_des=Tuerca M8").Json();

        Assert.Equal(["TUE-M8"], articulos.Valores("gaart_cod"));
    }

    /// <summary>
    /// Each article route with an unknown code answers 404, and the problem detail names that code.
    /// </summary>
    [Theory]
    [InlineData("/articulos/DAL/NOPE?emp_cod=01")]
    [InlineData("/articulos/DAL/NOPE/imagenes?emp_cod=01")]
    [InlineData("/articulos/DAL/NOPE/relacionados?emp_cod=01")]
    [InlineData("/articulos/DAL/NOPE/accesorios?emp_cod=01")]
    public async Task UnArticuloQueNoExisteEs404(string p_ruta)
    {
        var problema = await p_servidor.Como(Servidor.Cliente).GetAsync(p_ruta).Json(404);

        Assert.Contains("NOPE", problema.GetProperty("detail").GetString());
    }
}
