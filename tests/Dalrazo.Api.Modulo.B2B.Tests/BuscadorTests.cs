namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>The sales search over the Lucene index of the company in the user's language
/// (DAL/01, es-ES), built from the seeded articles with their Markdown detail as plain text.</summary>
public class BuscadorTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    [Fact]
    public async Task ElAdministradorRegeneraLosIndices()
    {
        await p_servidor.Como(Servidor.Admin).PostAsync("/buscador-ventas", null).Json();
    }

    [Fact]
    public async Task BuscaPorUnaPalabraDelDetalleYLaResalta()
    {
        await p_servidor.Como(Servidor.Admin).PostAsync("/buscador-ventas", null).Json();

        var hallados = await p_servidor.Como(Servidor.Cliente).GetAsync("/buscador-ventas/DAL?emp_cod=01&texto=latón").Json();

        Assert.Equal(["ARA-8"], hallados.Valores("gaart_cod"));
        Assert.Equal("Arandela de latón para uniones M8.", hallados[0].GetProperty("gaartdes_des").GetString()!.Trim());
        Assert.Contains("<mark><strong>latón</strong></mark>", hallados[0].GetProperty("contenido").GetString());
    }

    [Fact]
    public async Task UnaBusquedaSinCoincidenciasDevuelveUnaListaVacia()
    {
        await p_servidor.Como(Servidor.Admin).PostAsync("/buscador-ventas", null).Json();

        var hallados = await p_servidor.Como(Servidor.Agente).GetAsync("/buscador-ventas/DAL?emp_cod=01&texto=destornillador").Json();

        Assert.Empty(hallados.EnumerateArray());
    }
}
