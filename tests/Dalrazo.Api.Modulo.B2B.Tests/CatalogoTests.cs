/*
 * Reads the catalogue under /catalogo/DAL. It covers first-level classifications and those below a
 * level, the articles of the whole catalogue or of one branch with customer prices, and the
 * counted values of a filter. Every request is a GET, sent as agent or customer through the shared
 * Servidor fixture.
 */
namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>The catalogue along the menu levels of the CATALOGO settings (families, then
/// subfamilies) and the values of its filter classification (brands).</summary>
public class CatalogoTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    [Fact]
    public async Task LasClasificacionesSonLasDelPrimerNivel()
    {
        var lista = await p_servidor.Como(Servidor.Agente).GetAsync("/catalogo/DAL/clasificaciones?emp_cod=01").Json();
        // Company 02 is refused to the agent with 403.
        await p_servidor.Como(Servidor.Agente).GetAsync("/catalogo/DAL/clasificaciones?emp_cod=02").Json(403);

        Assert.Equal(["FIJ", "HER"], lista.Valores("gaclasif_cod"));
    }

    [Fact]
    public async Task LasClasificacionesDeUnNivelSonLasDeSusArticulos()
    {
        // Below HER only ELEC is listed.
        var lista = await p_servidor.Como(Servidor.Cliente).GetAsync("/catalogo/DAL/HER/clasificaciones?emp_cod=01").Json();

        Assert.Equal(["ELEC"], lista.Valores("gaclasif_cod"));
    }

    [Fact]
    public async Task LosArticulosLlevanElPrecioDelCliente()
    {
        // The agent names customer 100 and gets the same net price, 80.91, that the cart tests see
        // for TAL-500.
        var lista = await p_servidor.Como(Servidor.Agente).GetAsync("/catalogo/DAL/articulos?emp_cod=01&ggclipr_cod=100&filtros=gaart_cod=TAL-500").Json();

        Assert.Equal(["80.91"], lista.Valores("pr_neto"));
    }

    [Fact]
    public async Task LosArticulosDeUnNivelSonLosDeSuRama()
    {
        var lista = await p_servidor.Como(Servidor.Cliente).GetAsync("/catalogo/DAL/FIJ,todos/articulos?emp_cod=01&filtrosCatalogo=clasifprod3=DALR&orden=-gaart_cod").Json();

        Assert.Equal(["TUE-M8", "TOR-M8"], lista.Valores("gaart_cod"));
    }

    [Fact]
    public async Task LosValoresDelFiltroCuentanSusArticulos()
    {
        // This route puts the company in the path, not in emp_cod; under FIJ, filter clasifCat1
        // lists DALR with two articles and ACME with one.
        var valores = await p_servidor.Como(Servidor.Agente).GetAsync("/catalogo/DAL/01/FIJ/filtros/clasifCat1/valores").Json();

        Assert.Equal(["DALR", "ACME"], valores.Valores("cod"));
        Assert.Equal(["2", "1"], valores.Valores("numeroArticulos"));
    }
}
