/*
 * Checks the supplier endpoints, where a supplier user reaches only its own supplier 500 and an
 * administrator reaches the list and the indicators. Each request goes through the shared Servidor
 * fixture, signed in through Como, and the Json extension checks the status before parsing. The
 * theories at the end map forbidden access to 403, unknown keys to 404 and malformed parameters to
 * 400.
 */
namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>Suppliers: the list (administrators), the supplier's own record, contacts, addresses,
/// notes and indicators.</summary>
public class ProveedoresTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    /// <summary>
    /// A property, so every use creates a fresh client signed in as the supplier user.
    /// </summary>
    private HttpClient Proveedor => p_servidor.Como(Servidor.Proveedor);

    [Fact]
    public async Task LaListaDaLosProveedoresDelGrupo()
    {
        // Descending order by code puts 501 before 500.
        var lista = await p_servidor.Como(Servidor.Admin).GetAsync("/proveedores/DAL?emp_cod=01&orden=ggclipr_cod:desc").Json();

        Assert.Equal(["501", "500"], lista.Valores("ggclipr_cod"));
    }

    [Fact]
    public async Task LaFichaDaElProveedorConSuDomicilioYCondiciones()
    {
        var proveedor = await Proveedor.GetAsync("/proveedores/DAL/500?emp_cod=01").Json();

        Assert.Equal("Tornillería Levante", proveedor.GetProperty("ggclipr_nom").GetString());
        Assert.Equal("Calle del Hierro 5", proveedor.GetProperty("dir").GetString());
        // The payment conditions arrive as a nested object, not as flat fields.
        Assert.Equal("Recibo a 30 días", proveedor.GetProperty("rsoccondi").GetProperty("fpago_des").GetString());
    }

    [Fact]
    public async Task LosContactosSonLosDelProveedor()
    {
        // Contacts sorted by name through the orden parameter.
        var contactos = await Proveedor.GetAsync("/proveedores/DAL/500/contactos?orden=nombre").Json();

        Assert.Equal(["Elena Ruiz", "Luis Martín"], contactos.Valores("nombre"));
    }

    [Fact]
    public async Task UnContactoSeBuscaPorTipoYNombre()
    {
        // A contact is keyed by type and name; the name is percent-encoded UTF-8 in the path
        // because it holds an accented letter.
        var contacto = await Proveedor.GetAsync("/proveedores/DAL/500/contactos/COMERCIAL/Luis%20Mart%C3%ADn").Json();

        Assert.Equal("luis@levante.example", contacto.GetProperty("email").GetString());
    }

    [Fact]
    public async Task LasDireccionesLlevanSuTipo()
    {
        var direcciones = await Proveedor.GetAsync("/proveedores/DAL/500/direcciones").Json();

        // The three address kinds come back in this order: SOC, FAC, ENV.
        Assert.Equal(["SOC", "FAC", "ENV"], direcciones.Valores("tipo"));
    }

    [Fact]
    public async Task UnaDireccionSeBuscaPorTipo()
    {
        var direccion = await Proveedor.GetAsync("/proveedores/DAL/500/direcciones/ENV").Json();

        Assert.Equal("Almacén de Paterna", direccion.GetProperty("rsocdir_nom").GetString());
    }

    [Fact]
    public async Task LasObservacionesSonLasDeLaEmpresa()
    {
        // Notes are filtered by company; company 02 holds one general note.
        var observaciones = await Proveedor.GetAsync("/proveedores/DAL/500/observaciones?emp_cod=02").Json();

        Assert.Equal(["GEN"], observaciones.Valores("ggobstip_cod"));
    }

    [Theory]
    [InlineData("PEDIDOS-PDTES", 2)]
    [InlineData("ALBARANES-PDTES", 1)]
    [InlineData("FACTURAS-PDTES", 1)]
    public async Task LosIndicadoresSeCuentanDeLasCompras(string p_indicador, int p_valor)
    {
        // The indicator answer is a bare JSON number, read with GetInt32.
        var valor = await Proveedor.GetAsync($"/proveedores/DAL/500/indicadores/{p_indicador}?emp_cod=01").Json();

        Assert.Equal(p_valor, valor.GetInt32());
    }

    [Theory]
    [InlineData(Servidor.Proveedor, "/proveedores/DAL/501?emp_cod=01", 403)]
    [InlineData(Servidor.Proveedor, "/proveedores/DAL/501/contactos", 403)]
    [InlineData(Servidor.Proveedor, "/proveedores/DAL/501/observaciones?emp_cod=01", 403)]
    [InlineData(Servidor.Cliente, "/proveedores/DAL/500/indicadores/PEDIDOS-PDTES?emp_cod=01", 403)]
    [InlineData(Servidor.Admin, "/proveedores/DAL/500/indicadores/PEDIDOS-PDTES?emp_cod=01", 200)]
    [InlineData(Servidor.Proveedor, "/proveedores/DAL?emp_cod=01", 403)]
    [InlineData(Servidor.Admin, "/proveedores/DAL/500?emp_cod=01", 403)]
    public async Task UnProveedorSoloVeElSuyo(string p_usuario, string p_ruta, int p_estado)
    {
        // The admin rows show that administrators may read indicators but get 403 on a single
        // supplier's record.
        await p_servidor.Como(p_usuario).GetAsync(p_ruta).Json(p_estado);
    }

    [Theory]
    [InlineData("/proveedores/DAL/999?emp_cod=01", 404)]
    [InlineData("/proveedores/XXX/500/direcciones", 404)]
    [InlineData("/proveedores/DAL/500/contactos/COMERCIAL/Nadie", 404)]
    [InlineData("/proveedores/DAL/500/direcciones/OTRA", 400)]
    [InlineData("/proveedores/DAL/500/indicadores/VENTAS?emp_cod=01", 400)]
    [InlineData("/proveedores/DAL/500/observaciones", 400)]
    public async Task LosErroresDeLaPeticion(string p_ruta, int p_estado)
    {
        // Unknown supplier, group or contact give 404; an unknown address type or indicator, or
        // notes without emp_cod, give 400.
        await Proveedor.GetAsync(p_ruta).Json(p_estado);
    }
}
