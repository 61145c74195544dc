using System.Text.Json;

namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>The filters of the list screens: the filter groups of each list, the values of each
/// filter, and those values as the list's own filter.</summary>
public class FiltrosTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    private static IEnumerable<JsonElement> Filtros(JsonElement p_grupos) =>
        p_grupos.EnumerateArray().SelectMany(g => g.GetProperty("filtros").EnumerateArray());

    [Theory]
    [InlineData("/filtros-articulo/DAL/01", Servidor.Cliente, "clasifProd2")]
    [InlineData("/filtros-cliente/DAL/01/consumos", Servidor.Agente, "clasifProd1")]
    public async Task CadaListaDaSusGruposDeFiltros(string p_ruta, string p_usuario, string p_campo)
    {
        var grupos = await p_servidor.Como(p_usuario).GetAsync(p_ruta).Json();

        Assert.Contains(p_campo, Filtros(grupos).Select(f => f.GetProperty("campo").GetString()));
        Assert.All(Filtros(grupos), f => Assert.False(string.IsNullOrEmpty(f.GetProperty("descripcion").GetString())));
    }

    [Theory]
    [InlineData("/filtros-articulo/DAL/01/clasifProd1/valores", Servidor.Cliente, "FIJ")]
    [InlineData("/filtros-cliente/DAL/01/consumos/gaart_cod/valores", Servidor.Agente, "TOR-M8")]
    public async Task CadaFiltroDaSusValores(string p_ruta, string p_usuario, string p_cod)
    {
        var valores = await p_servidor.Como(p_usuario).GetAsync(p_ruta).Json();

        Assert.Contains(p_cod, valores.Valores("cod"));
    }

    [Theory]
    [InlineData("/filtros-articulo/DAL/01/nocampo/valores")]
    [InlineData("/filtros-cliente/DAL/01/consumos/nocampo/valores")]
    public async Task UnCampoDesconocidoEs400(string p_ruta)
    {
        await p_servidor.Como(Servidor.Agente).GetAsync(p_ruta).Json(400);
    }

    [Theory]
    [InlineData("/filtros-articulo/DAL/01/clasifProd1/valores", "clasifProd1", "/articulos/DAL?emp_cod=01", "gaart_cod")]
    public async Task UnValorDelFiltroEstrechaSuLista(string p_valores, string p_campo, string p_lista, string p_clave)
    {
        var cliente = p_servidor.Como(Servidor.Agente);
        var valor = (await cliente.GetAsync(p_valores).Json()).Valores("cod").First();
        var separador = p_lista.Contains('?') ? '&' : '?';

        var todas = (await cliente.GetAsync(p_lista).Json()).Valores(p_clave);
        var filtradas = (await cliente.GetAsync($"{p_lista}{separador}filtros={p_campo}={Uri.EscapeDataString(valor)}").Json()).Valores(p_clave);

        Assert.NotEmpty(filtradas);
        Assert.True(filtradas.Length < todas.Length, $"{filtradas.Length} de {todas.Length}");
        Assert.Subset(todas.ToHashSet(), filtradas.ToHashSet());
    }
}
