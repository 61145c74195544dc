/*
 * Checks the company-level lookup routes (companies, legal entities with their conditions,
 * contacts and addresses, agents, warehouses, countries, provinces and towns) by comparing one
 * field of each response with an expected list. It then probes the query options, the 404 messages
 * and the 403s for each profile.
 */
namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>Companies, legal entities, agents, warehouses, countries, provinces and towns.</summary>
public class EmpresasTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    [Theory]
    [InlineData("/empresas", "emp_cod", "01,02")]
    [InlineData("/rsociales?empgrupo_cod=DAL&emp_cod=01", "rsocial_cod", "RS01,RS02,RS03,RS100,RS101,RS200")]
    [InlineData("/rsociales/RS02/condiciones?empgrupo_cod=DAL", "fpago_des", "Recibo a 60 días")]
    [InlineData("/rsociales/RS01/contactos?empgrupo_cod=DAL", "contactip_cod", "COMPRAS,FACTURACION")]
    [InlineData("/rsociales/RS01/direcciones?empgrupo_cod=DAL", "poblac_nom", "Madrid,Alcalá de Henares")]
    [InlineData("/agentes/DAL", "cod", "1,2")]
    [InlineData("/almacenes/DAL", "cod", "CEN,ALC")]
    [InlineData("/paises", "paises_cod", "ES,FR,PT")]
    [InlineData("/paises/ES/provincias", "nombre", "Barcelona,A Coruña,Madrid,Sevilla,Valencia")]
    [InlineData("/paises/ES/provincias/28/poblaciones", "cod_postal", "28801,28001")]
    [InlineData("/provincias", "provi_nom", "Barcelona,A Coruña,Madrid,Sevilla,Valencia,Lisboa")]
    [InlineData("/poblaciones?paises_cod=PT&provi_cod=11", "poblac_nom", "Lisboa")]
    [InlineData("/paises/ES/provincias/28/poblaciones?filtros=nombre<N&orden=-nombre", "cod_postal", "28001,28801")]
    public async Task CadaListaDevuelveSusFilas(string p_ruta, string p_campo, string p_valores)
    {
        var lista = await p_servidor.Como(Servidor.Admin).GetAsync(p_ruta).Json();

        // Expected values are split on commas and compared in order. A value containing a comma
        // cannot be expressed here, and any change in the default ordering fails the row.
        Assert.Equal(p_valores.Split(','), lista.Valores(p_campo));
    }

    [Fact]
    public async Task FiltroOrdenYPaginaSeAplican()
    {
        var cliente = p_servidor.Como(Servidor.Agente);

        // Codes sort as text: in descending order RS101 comes before RS02 because its third
        // character, 1, is greater than 0. Both a :desc suffix and a leading minus request
        // descending order.
        Assert.Equal(["RS101", "RS02", "RS01"], (await cliente.GetAsync("/rsociales?empgrupo_cod=DAL&emp_cod=01&filtros=rsocial_nom<E&orden=rsocial_cod:desc").Json()).Valores("rsocial_cod"));
        // Three countries sorted by name in descending order place Francia second, so page 2 with
        // one element per page holds only Francia.
        Assert.Equal(["Francia"], (await cliente.GetAsync("/paises?orden=-paises_nom&pagina=2&elementos=1").Json()).Valores("paises_nom"));
        Assert.Equal(["España"], (await cliente.GetAsync("/poblaciones?filtros=cod_postal=28801").Json()).Valores("paises_nom"));
    }

    [Theory]
    [InlineData("/rsociales?empgrupo_cod=XXX&emp_cod=01", "La empresa no existe")]
    [InlineData("/rsociales?empgrupo_cod=DAL&emp_cod=99", "La empresa no existe")]
    [InlineData("/rsociales/RS01/condiciones?empgrupo_cod=XXX", "La empresa no existe")]
    [InlineData("/rsociales/RS99/contactos?empgrupo_cod=DAL", "La razón social no existe")]
    [InlineData("/rsociales/RS99/direcciones?empgrupo_cod=DAL", "La razón social no existe")]
    public async Task UnGrupoOUnaRazonSocialDesconocidosSon404(string p_ruta, string p_mensaje)
    {
        var problema = await p_servidor.Como(Servidor.Admin).GetAsync(p_ruta).Json(404);

        // The 404 body carries its message in detail, as problem-details responses do. The message
        // tells an unknown group or company apart from an unknown legal entity.
        Assert.Equal(p_mensaje, problema.GetProperty("detail").GetString());
    }

    [Theory]
    [InlineData(Servidor.Cliente, "/empresas")]
    [InlineData(Servidor.Soporte, "/empresas")]
    [InlineData(Servidor.Agente, "/agentes/DAL")]
    public async Task UnPerfilQueLaRutaNoAdmiteEs403(string p_email, string p_ruta)
    {
        await p_servidor.Como(p_email).GetAsync(p_ruta).Json(403);
    }
}
