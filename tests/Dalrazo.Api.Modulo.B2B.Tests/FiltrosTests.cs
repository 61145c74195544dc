/*
 * Checks the filter metadata routes of each list screen, each called as a user profile allowed to
 * use it. One theory confirms that each route returns groups whose filters include an expected
 * field and all carry a description; another confirms that a field's values route offers an
 * expected code. The last theory closes the loop: it takes a code offered by a filter, applies it
 * as filtros on the matching list, and requires a smaller, non-empty subset of the unfiltered
 * keys. Unknown fields give 400, and profiles not allowed on a route give 403.
 */
using System.Text.Json;

namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>The filters of the list screens: the filter groups of each list, the values of each
/// filter, and those values as the list's own filter.</summary>
public class FiltrosTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    /// <summary>
    /// Filtros flattens the groups into one sequence of filters. GetProperty throws if a group has
    /// no filtros property, which fails the test.
    /// </summary>
    private static IEnumerable<JsonElement> Filtros(JsonElement p_grupos) =>
        p_grupos.EnumerateArray().SelectMany(g => g.GetProperty("filtros").EnumerateArray());

    [Theory]
    [InlineData("/filtros-albaran-compra/DAL/01", Servidor.Proveedor, "clasifPro1")]
    [InlineData("/filtros-albaran-venta/DAL/01", Servidor.Agente, "gvagente_cod")]
    [InlineData("/filtros-articulo/DAL/01", Servidor.Cliente, "clasifProd2")]
    [InlineData("/filtros-cliente/DAL/01", Servidor.Agente, "provi_cod")]
    [InlineData("/filtros-cliente/DAL/01/consumos", Servidor.Agente, "clasifProd1")]
    [InlineData("/filtros-factura-compra/DAL/01", Servidor.Proveedor, "n_factura")]
    [InlineData("/filtros-factura-venta/DAL/01", Servidor.Agente, "contabilizada")]
    [InlineData("/filtros-factura-venta/DAL/01/vencimientos", Servidor.Cliente, "f_vcto")]
    [InlineData("/filtros-oferta-venta/DAL/01", Servidor.Cliente, "ggofetip_cod")]
    [InlineData("/filtros-pedido-compra/DAL/01", Servidor.Proveedor, "ggestado_cod")]
    [InlineData("/filtros-pedido-venta/DAL/01", Servidor.Agente, "gvagente_cod")]
    public async Task CadaListaDaSusGruposDeFiltros(string p_ruta, string p_usuario, string p_campo)
    {
        var grupos = await p_servidor.Como(p_usuario).GetAsync(p_ruta).Json();

        Assert.Contains(p_campo, Filtros(grupos).Select(f => f.GetProperty("campo").GetString()));
        // GetString returns null for a JSON null, so IsNullOrEmpty catches both a null description
        // and an empty string.
        Assert.All(Filtros(grupos), f => Assert.False(string.IsNullOrEmpty(f.GetProperty("descripcion").GetString())));
    }

    [Theory]
    [InlineData("/filtros-albaran-compra/DAL/01/ggalbtip_cod/valores", Servidor.Proveedor, "AC")]
    [InlineData("/filtros-albaran-venta/DAL/01/clasifCli1/valores", Servidor.Cliente, "FERR")]
    [InlineData("/filtros-articulo/DAL/01/clasifProd1/valores", Servidor.Cliente, "FIJ")]
    [InlineData("/filtros-cliente/DAL/01/provi_cod/valores", Servidor.Agente, "28")]
    [InlineData("/filtros-cliente/DAL/01/consumos/gaart_cod/valores", Servidor.Agente, "TOR-M8")]
    [InlineData("/filtros-factura-compra/DAL/01/clasifPro1/valores", Servidor.Proveedor, "FERR")]
    [InlineData("/filtros-factura-venta/DAL/01/gvagente_cod/valores", Servidor.Agente, "2")]
    [InlineData("/filtros-factura-venta/DAL/01/vencimientos/cfestado_cod/valores", Servidor.Cliente, "COB")]
    [InlineData("/filtros-oferta-venta/DAL/01/ggestado_cod/valores", Servidor.Agente, "REC")]
    [InlineData("/filtros-pedido-compra/DAL/01/n_pedido/valores", Servidor.Proveedor, "2")]
    [InlineData("/filtros-pedido-venta/DAL/01/ggestado_cod/valores", Servidor.Cliente, "PEN")]
    public async Task CadaFiltroDaSusValores(string p_ruta, string p_usuario, string p_cod)
    {
        var valores = await p_servidor.Como(p_usuario).GetAsync(p_ruta).Json();

        // Values come as objects whose cod field holds the code that the last theory feeds back
        // into filtros.
        Assert.Contains(p_cod, valores.Valores("cod"));
    }

    [Fact]
    public async Task ElFiltroDePrecioLlevaElMaximoDeLosAjustes()
    {
        var grupos = await p_servidor.Como(Servidor.Cliente).GetAsync("/filtros-articulo/DAL/01").Json();

        // Single also fails if pr_precio appears in more than one group or in none.
        Assert.Equal(100, Filtros(grupos).Single(f => f.GetProperty("campo").GetString() == "pr_precio").GetProperty("valorMaximo").GetDecimal());
    }

    [Theory]
    [InlineData("/filtros-articulo/DAL/01/nocampo/valores", Servidor.Agente)]
    [InlineData("/filtros-factura-compra/DAL/01/ggestado_cod/valores", Servidor.Proveedor)]
    public async Task UnCampoDesconocidoEs400(string p_ruta, string p_usuario)
    {
        // ggestado_cod has a values route for purchase delivery notes and orders, yet gives 400 on
        // purchase invoices, so fields are checked against each list's own filters.
        await p_servidor.Como(p_usuario).GetAsync(p_ruta).Json(400);
    }

    [Theory]
    [InlineData("/filtros-cliente/DAL/01", Servidor.Cliente)]
    [InlineData("/filtros-albaran-venta/DAL/01/ggclipr_cod/valores", Servidor.Cliente)]
    [InlineData("/filtros-pedido-compra/DAL/01", Servidor.Agente)]
    public async Task UnPerfilSinPermisoEs403(string p_ruta, string p_usuario)
    {
        await p_servidor.Como(p_usuario).GetAsync(p_ruta).Json(403);
    }

    [Theory]
    [InlineData(Servidor.Proveedor, "/filtros-albaran-compra/DAL/01/ggestado_cod/valores", "ggestado_cod", "P", "/albaranes-compra/DAL/01", "n_albaran")]
    [InlineData(Servidor.Agente, "/filtros-albaran-venta/DAL/01/ggestado_cod/valores", "ggestado_cod", "PEN", "/albaranes-venta/DAL/01", "n_albaran")]
    [InlineData(Servidor.Agente, "/filtros-articulo/DAL/01/clasifProd1/valores", "clasifProd1", "FIJ", "/articulos/DAL?emp_cod=01", "gaart_cod")]
    [InlineData(Servidor.Agente, "/filtros-cliente/DAL/01/provi_cod/valores", "provi_cod", "15", "/clientes/DAL?emp_cod=01", "ggclipr_cod")]
    [InlineData(Servidor.Agente, "/filtros-cliente/DAL/01/poblac_cod/valores", "poblac_cod", "15030", "/clientes/DAL?emp_cod=01", "ggclipr_cod")]
    [InlineData(Servidor.Agente, "/filtros-cliente/DAL/01/rsocial_cod/valores", "rsocial_cod", "RS100", "/clientes/DAL?emp_cod=01", "ggclipr_cod")]
    [InlineData(Servidor.Agente, "/filtros-cliente/DAL/01/clasifCli1/valores", "clasifCli1", "FERR", "/clientes/DAL?emp_cod=01", "ggclipr_cod")]
    [InlineData(Servidor.Agente, "/filtros-cliente/DAL/01/consumos/clasifProd2/valores", "clasifProd2", "TORN", "/clientes/DAL/100/consumos?emp_cod=01", "gaart_cod")]
    [InlineData(Servidor.Proveedor, "/filtros-factura-compra/DAL/01/n_factura/valores", "n_factura", "1", "/facturas-compra/DAL/01", "n_factura")]
    [InlineData(Servidor.Agente, "/filtros-factura-venta/DAL/01/clasifCli1/valores", "clasifCli1", "FERR", "/facturas-venta/DAL/01", "ggclipr_cod")]
    [InlineData(Servidor.Agente, "/filtros-factura-venta/DAL/01/ggclipr_cod/valores", "ggclipr_cod", "101", "/facturas-venta/DAL/01", "n_factura")]
    [InlineData(Servidor.Agente, "/filtros-factura-venta/DAL/01/vencimientos/cfestado_cod/valores", "cfestado_cod", "COB", "/facturas-venta/DAL/01/vencimientos", "n_factura")]
    [InlineData(Servidor.Agente, "/filtros-oferta-venta/DAL/01/ggclipr_cod/valores", "ggclipr_cod", "100", "/ofertas-venta/DAL/01", "n_ofe")]
    [InlineData(Servidor.Proveedor, "/filtros-pedido-compra/DAL/01/ggpedtip_cod/valores", "ggpedtip_cod", "PU", "/pedidos-compra/DAL/01", "n_pedido")]
    [InlineData(Servidor.Agente, "/filtros-pedido-venta/DAL/01/ggestado_cod/valores", "ggestado_cod", "PEN", "/pedidos-venta/DAL/01", "n_pedido")]
    [InlineData(Servidor.Agente, "/filtros-pedido-venta/DAL/01/clasifCli1/valores", "clasifCli1", "FERR", "/pedidos-venta/DAL/01", "ggclipr_cod")]
    public async Task UnValorDelFiltroEstrechaSuLista(string p_usuario, string p_valores, string p_campo, string p_valor, string p_lista, string p_clave)
    {
        var cliente = p_servidor.Como(p_usuario);
        // The value must first be offered by the filter, so each row shows that the filter's
        // values and the list's filtros agree, rather than testing an arbitrary code.
        Assert.Contains(p_valor, (await cliente.GetAsync(p_valores).Json()).Valores("cod"));
        // Some list routes already carry a query string, such as ?emp_cod=01, so filtros is joined
        // with & there and with ? otherwise.
        var separador = p_lista.Contains('?') ? '&' : '?';

        var todas = (await cliente.GetAsync(p_lista).Json()).Valores(p_clave);
        // The value is escaped for the URL, while the field=value pair itself is written the way
        // filtros expects it.
        var filtradas = (await cliente.GetAsync($"{p_lista}{separador}filtros={p_campo}={Uri.EscapeDataString(p_valor)}").Json()).Valores(p_clave);

        Assert.NotEmpty(filtradas);
        // Requiring strictly fewer rows means the fixture data must hold at least one row that the
        // value excludes; a value matching every record would fail here. The message shows both
        // counts.
        Assert.True(filtradas.Length < todas.Length, $"{filtradas.Length} de {todas.Length}");
        // Lengths count rows, which may repeat a key such as ggclipr_cod on invoice lists, while
        // the subset check compares distinct keys.
        Assert.Subset(todas.ToHashSet(), filtradas.ToHashSet());
    }
}
