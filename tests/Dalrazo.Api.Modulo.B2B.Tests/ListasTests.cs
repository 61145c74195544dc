/*
 * Checks the plain lookup routes and the query options they share: filtros, orden, pagina and
 * elementos, with their 400 errors. It also covers company scoping of offer rejection reasons and
 * the 401 for an absent or unknown user.
 */
namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>The plain lookup lists: languages, currencies, payment methods, contact types,
/// offer rejection reasons and ERP users.</summary>
public class ListasTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    [Theory]
    [InlineData("/idiomas", "cod", "ES")]
    [InlineData("/monedas", "cod", "EUR")]
    [InlineData("/formas-pago", "cod", "R30")]
    [InlineData("/tipos-contacto", "contacto", "COMPRAS")]
    [InlineData("/usuarios-dalrazo", "cod", "JGARCIA")]
    [InlineData("/motivos-rechazo-oferta-venta?empgrupo_cod=DAL&emp_cod=01", "motivo_cod", "PLA")]
    public async Task CadaListaDevuelveSusFilas(string p_ruta, string p_campo, string p_valor)
    {
        var lista = await p_servidor.Como(Servidor.Soporte).GetAsync(p_ruta).Json();

        Assert.Contains(p_valor, lista.Valores(p_campo));
    }

    [Fact]
    public async Task FiltroOrdenYPaginaCambianLaRespuesta()
    {
        var cliente = p_servidor.Como(Servidor.Admin);

        // The list is ordered by description, not code, so the codes come back as PT, EN, FR, ES,
        // which is not alphabetical.
        Assert.Equal(["PT", "EN", "FR", "ES"], (await cliente.GetAsync("/idiomas?orden=descrip:desc").Json()).Valores("cod"));
        // Each language matches only one of the comma-separated conditions, yet both come back, so
        // the comma joins them as alternatives.
        Assert.Equal(["FR", "ES"], (await cliente.GetAsync("/idiomas?filtros=cod=ES,cod=FR&orden=-cod").Json()).Valores("cod"));
        Assert.Equal(["Español"], (await cliente.GetAsync("/idiomas?filtros=!cod<>ES").Json()).Valores("descrip"));
        // Page 2 of one element sorted by code yields R30, so exactly one payment method code
        // sorts before it.
        Assert.Equal(["R30"], (await cliente.GetAsync("/formas-pago?orden=cod&pagina=2&elementos=1").Json()).Valores("cod"));
    }

    [Fact]
    public async Task LosMotivosSonLosDeLaEmpresa()
    {
        var cliente = p_servidor.Como(Servidor.Agente);

        Assert.Single((await cliente.GetAsync("/motivos-rechazo-oferta-venta?empgrupo_cod=DAL&emp_cod=02").Json()).EnumerateArray());
        await cliente.GetAsync("/motivos-rechazo-oferta-venta?empgrupo_cod=XXX&emp_cod=01").Json(404);
        // Leaving out emp_cod gives 400, while an unknown group gives 404.
        await cliente.GetAsync("/motivos-rechazo-oferta-venta?empgrupo_cod=DAL").Json(400);
    }

    [Theory]
    [InlineData("/idiomas?filtros=cod~ES")]
    [InlineData("/monedas?filtros=nocampo=1")]
    [InlineData("/formas-pago?orden=cod:arriba")]
    [InlineData("/tipos-contacto?elementos=251")]
    public async Task UnaPeticionMalFormadaEs400(string p_ruta)
    {
        // Each row breaks one rule: the unknown operator ~, an unknown field, the direction word
        // arriba, or a page size of 251.
        await p_servidor.Como(Servidor.Admin).GetAsync(p_ruta).Json(400);
    }

    [Theory]
    [InlineData(null)]
    [InlineData("nadie@dalrazo.test")]
    public async Task SinUsuarioConocidoEs401(string? p_email)
    {
        await p_servidor.Como(p_email).GetAsync("/idiomas").Json(401);
    }
}
