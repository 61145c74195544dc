/*
 * Tests the settings routes over HTTP through one shared Servidor fixture; xUnit builds it once
 * for this class, so what one test saves is still there for the others. Each test calls Como with
 * one of the Servidor profiles, sends a request and reads the answer with Json, which takes the
 * status it expects. Lookup tests compare a single field of each returned row with a
 * comma-separated list. The section tests PUT bodies built by Documentos, read them back, and
 * expect 400, 403 or 404 for bad sections, companies, documents or profiles.
 */
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>Settings: the /ajustes lookups, the older lookup routes, document types and states,
/// and the settings sections.</summary>
public class AjustesTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    /// <summary>A DOCUMENTOS section as the settings page sends it (names as they are spelt).</summary>
    private static JsonContent Documentos(string p_tipoOfertaCarrito, string[] p_tiposOferta) => JsonContent.Create(new
    {
        CambioPrecioDescuento = new { Permitir = "Nunca" },
        Carrito = new { TipoOferta = p_tipoOfertaCarrito },
        DescargaDocumentos = new { Pedido = "1", Factura = "1", Albaran = "1" },
        Documentos = new { TipoOferta = p_tiposOferta, TipoPedido = new[] { "PV" } },
        Estados = new { EstadoOfer = new[] { "PEN", "ACE", "REC" } },
        MotivosRechazo = new { Clatip = "MOT", EstadoRech = "REC" },
    }, options: new JsonSerializerOptions());

    /// <summary>
    /// Each row gives a profile, a route, a row field and the expected values of that field, in
    /// order and joined by commas. Empty pieces stand for rows where Valores gives an empty string:
    /// ",FAM," means three rows, and only the middle one holds FAM.
    /// </summary>
    [Theory]
    [InlineData(Servidor.Admin, "/ajustes", "seccion", "DOCUMENTOS,CATALOGO")]
    [InlineData(Servidor.Soporte, "/ajustes/almacenes/DAL", "cod", "CEN,ALC")]
    [InlineData(Servidor.Admin, "/ajustes/tipos-albaran-compra/DAL", "cod", "AC")]
    [InlineData(Servidor.Admin, "/ajustes/tipos-albaran-venta/DAL", "cod", "AV")]
    [InlineData(Servidor.Soporte, "/ajustes/tipos-clasificacion-articulo", "gaclatip_pad", ",FAM,")]
    [InlineData(Servidor.Soporte, "/ajustes/tipos-clasificacion-cliente", "cod", "SEC,ZON")]
    [InlineData(Servidor.Soporte, "/ajustes/tipos-descuentos-venta", "cod", "COM,PP")]
    [InlineData(Servidor.Admin, "/ajustes/tipos-estado-compra", "cod", "PEN,REC")]
    [InlineData(Servidor.Admin, "/ajustes/tipos-estado-venta", "cod", "ACT,BLO")]
    [InlineData(Servidor.Admin, "/ajustes/tipos-factura-compra/DAL", "cod", "FC")]
    [InlineData(Servidor.Soporte, "/ajustes/tipos-facturas-venta/DAL", "cod", "FV,FR")]
    [InlineData(Servidor.Admin, "/ajustes/tipos-observacion-albaran-compra", "cod", "REC")]
    [InlineData(Servidor.Soporte, "/ajustes/tipos-observacion-albaran-venta", "cod", "ENT")]
    [InlineData(Servidor.Soporte, "/ajustes/tipos-observacion-articulo", "cod", "TEC,WEB")]
    [InlineData(Servidor.Soporte, "/ajustes/tipos-observacion-cliente", "cod", "GEN,COB")]
    [InlineData(Servidor.Soporte, "/ajustes/tipos-observacion-oferta-venta", "cod", "COM,INT")]
    [InlineData(Servidor.Admin, "/ajustes/tipos-observacion-pedido-compra", "cod", "PRO")]
    [InlineData(Servidor.Soporte, "/ajustes/tipos-observacion-pedido-venta", "cod", "ENT,INT")]
    [InlineData(Servidor.Admin, "/ajustes/tipos-observacion-proveedor", "cod", "GEN")]
    [InlineData(Servidor.Admin, "/ajustes/tipos-oferta-venta/DAL", "ggestado_des", "Pendiente,Pendiente")]
    [InlineData(Servidor.Admin, "/ajustes/tipos-pedido-compra/DAL", "cod", "PC")]
    [InlineData(Servidor.Admin, "/ajustes/tipos-pedido-venta/DAL", "cod", "PV")]
    [InlineData(Servidor.Soporte, "/ajustes/valores-clasificacion-articulo/FAM", "cod", "FIJ,HER")]
    [InlineData(Servidor.Soporte, "/ajustes/valores-clasificacion-cliente/SEC", "cod", "IND,CON")]
    [InlineData(Servidor.Soporte, "/tipos-albaran-venta/DAL", "descrip", "Albarán de venta")]
    [InlineData(Servidor.Soporte, "/tipos-clasificacion-articulo", "cod", "FAM,SUB,MAR")]
    [InlineData(Servidor.Soporte, "/tipos-clasificacion-cliente", "ggclatip_pad", ",")]
    [InlineData(Servidor.Soporte, "/tipos-descuentos-venta", "descrip", "Descuento comercial,Pronto pago")]
    [InlineData(Servidor.Soporte, "/tipos-estado-cliente", "cod", "ACT,BLO")]
    [InlineData(Servidor.Soporte, "/tipos-facturas-venta/DAL", "cod", "FV,FR")]
    [InlineData(Servidor.Soporte, "/tipos-observacion-articulo", "cod", "TEC,WEB")]
    [InlineData(Servidor.Soporte, "/tipos-observacion-cliente", "cod", "GEN,COB")]
    [InlineData(Servidor.Soporte, "/tipos-observacion-oferta-venta", "cod", "COM,INT")]
    [InlineData(Servidor.Soporte, "/tipos-observacion-pedido-venta", "cod", "ENT,INT")]
    [InlineData(Servidor.Soporte, "/valores-clasificacion-articulo/SUB", "cod", "TOR,ELE")]
    [InlineData(Servidor.Soporte, "/valores-clasificacion-cliente/ZON", "cod", "NOR,SUR")]
    [InlineData(Servidor.Cliente, "/tipos-oferta-venta/DAL/01", "cod", "OV")]
    [InlineData(Servidor.Agente, "/tipos-pedido-venta/DAL/01", "cod", "PV")]
    [InlineData(Servidor.Soporte, "/tipos-estado-oferta-venta/DAL/01", "cod", "PEN,ACE,REC")]
    [InlineData(Servidor.Soporte, "/tipos-estado-pedido-venta/DAL/02", "cod", "PEN,SER")]
    public async Task CadaListaDevuelveSusFilas(string p_email, string p_ruta, string p_campo, string p_valores)
    {
        var lista = await p_servidor.Como(p_email).GetAsync(p_ruta).Json();

        // "CEN,ALC" splits into two strings, and Assert.Equal on two sequences checks their count
        // and order, so the route must return exactly these rows in this order.
        Assert.Equal(p_valores.Split(','), lista.Valores(p_campo));
    }

    [Fact]
    public async Task FiltroOrdenYPaginaSeAplican()
    {
        var cliente = p_servidor.Como(Servidor.Admin);

        // The states are sorted by description, descending, and the page holds one row, so the
        // test expects REC to come first of PEN, ACE and REC.
        Assert.Equal(["REC"], (await cliente.GetAsync("/tipos-estado-oferta-venta/DAL/01?orden=descrip:desc&pagina=1&elementos=1").Json()).Valores("cod"));
        // The filter cod<>OV removes OV from DAL's offer types, which leaves CW as the only row.
        Assert.Equal(["CW"], (await cliente.GetAsync("/ajustes/tipos-oferta-venta/DAL?filtros=cod<>OV").Json()).Valores("cod"));
    }

    [Theory]
    [InlineData("01", "CW")]
    [InlineData("02", "")]
    public async Task LaSeccionGuardadaTraeElTipoDeOfertaDelCarrito(string p_emp_cod, string p_tipoOferta)
    {
        // Company 01 expects CW. Company 02 expects "", and the save test also stores "" for 02,
        // so this holds whichever test xUnit runs first.
        var seccion = await p_servidor.Como(Servidor.Cliente).GetAsync($"/secciones-ajustes/DAL/{p_emp_cod}/DOCUMENTOS").Json();

        Assert.Equal(p_tipoOferta, seccion.GetProperty("Carrito").GetProperty("TipoOferta").GetString());
    }

    [Fact]
    public async Task UnaSeccionNuncaGuardadaDevuelveLosValoresPredeterminados()
    {
        // The section name is lower case here; the PUT rows with "documentos" show the same
        // case-insensitive matching.
        var seccion = await p_servidor.Como(Servidor.Agente).GetAsync("/secciones-ajustes/DAL/02/catalogo").Json();

        // A section that was never saved returns its defaults, and the first catalogue
        // classification of those defaults has an empty type.
        Assert.Equal("", seccion.GetProperty("Menu").GetProperty("ClasificacionCatalogo")[0].GetProperty("ClatipCat").GetString());
    }

    [Fact]
    public async Task LoGuardadoEsLoQueLeenLaSeccionLasListasYElServicio()
    {
        var admin = p_servidor.Como(Servidor.Admin);

        // The save must answer 204. It writes an empty cart offer type and the offer types OV and
        // CW for DAL/02.
        await admin.PutAsync("/secciones-ajustes/DAL/02/DOCUMENTOS", Documentos("", ["OV", "CW"])).Json(204);

        var seccion = await admin.GetAsync("/secciones-ajustes/DAL/02/DOCUMENTOS").Json();
        Assert.Equal(["OV", "CW"], seccion.GetProperty("Documentos").GetProperty("TipoOferta").EnumerateArray().Select(e => e.GetString()));
        // The customer's offer-type list for DAL/02 must now be the saved list, not every type of
        // the group.
        Assert.Equal(["OV", "CW"], (await p_servidor.Como(Servidor.Cliente).GetAsync("/tipos-oferta-venta/DAL/02").Json()).Valores("cod"));
        // The scope is disposed at the end of the test and lets the settings service be resolved
        // the way a request would resolve it.
        using var ambito = p_servidor.Services.CreateScope();
        var ajustes = ambito.ServiceProvider.GetRequiredService<IServicioDeAjustes>().Documentos("DAL", "02");
        Assert.Equal(["OV", "CW"], ajustes.Documentos.TipoOferta);
        // The string "Nunca" sent in the body must come back as the enum member of the same name.
        Assert.Equal(IServicioDeAjustes.AjustesDocumentos.Permitir.Nunca, ajustes.CambioPrecioDescuento.Permitir);
    }

    [Fact]
    public async Task UnDocumentoQueRompeElEsquemaEs400ConLosMensajes()
    {
        // Serialising the helper's body and parsing it again lets the test break one field and
        // keep all the others as Documentos builds them.
        var documento = JsonNode.Parse(await Documentos("", ["OV"]).ReadAsStringAsync())!;
        // The schema wants a string here, so a number is rejected.
        documento["Carrito"]!["TipoOferta"] = 5;

        var problema = await p_servidor.Como(Servidor.Admin).PutAsync("/secciones-ajustes/DAL/01/DOCUMENTOS", JsonContent.Create(documento)).Json(400);

        Assert.Equal("El documento de la sección DOCUMENTOS no cumple su esquema.", problema.GetProperty("detail").GetString());
        // The error sits two levels down under resultadoDeValidacion. Each Single() fails if there
        // is more than one entry, so TipoOferta must be the only error reported.
        var error = problema.GetProperty("resultadoDeValidacion").GetProperty("nested").EnumerateArray().Single().GetProperty("nested").EnumerateArray().Single();
        Assert.Equal("/Carrito/TipoOferta", error.GetProperty("error").GetString());
        Assert.Contains("string", error.GetProperty("mensaje").GetProperty("type").GetString());
        // The rejected PUT must leave the stored DAL/01 section unchanged, with CW still set.
        Assert.Equal("CW", (await p_servidor.Como(Servidor.Admin).GetAsync("/secciones-ajustes/DAL/01/DOCUMENTOS").Json()).GetProperty("Carrito").GetProperty("TipoOferta").GetString());
    }

    /// <summary>
    /// In the first row XX is not one of DAL's offer types. The other two rows put the cart type
    /// inside the list, once with the section name in lower case.
    /// </summary>
    [Theory]
    [InlineData("DOCUMENTOS", "CW", "OV,XX", "El tipo de oferta 'XX' no existe.")]
    [InlineData("DOCUMENTOS", "OV", "OV", "El tipo de oferta del carrito 'OV' no puede estar en la lista de tipos de oferta.")]
    [InlineData("documentos", "OV", "OV", "El tipo de oferta del carrito 'OV' no puede estar en la lista de tipos de oferta.")]
    public async Task UnosAjustesIncoherentesSon400(string p_seccion, string p_carrito, string p_tiposOferta, string p_mensaje)
    {
        var problema = await p_servidor.Como(Servidor.Admin).PutAsync($"/secciones-ajustes/DAL/01/{p_seccion}", Documentos(p_carrito, p_tiposOferta.Split(','))).Json(400);

        Assert.Equal(p_mensaje, problema.GetProperty("detail").GetString());
    }

    [Fact]
    public async Task UnaSeccionDesconocidaEs400()
    {
        var admin = p_servidor.Como(Servidor.Admin);

        await admin.GetAsync("/secciones-ajustes/DAL/01/NADA").Json(400);
        // The PUT body is a well-formed DOCUMENTOS document, so the 400 here comes from the
        // unknown section name.
        await admin.PutAsync("/secciones-ajustes/DAL/01/NADA", Documentos("", [])).Json(400);
    }

    /// <summary>
    /// 99 is not a company of DAL and XXX is not a known group; both cases must give 404.
    /// </summary>
    [Theory]
    [InlineData("/tipos-oferta-venta/DAL/99")]
    [InlineData("/tipos-pedido-venta/XXX/01")]
    [InlineData("/tipos-estado-pedido-venta/DAL/99")]
    public async Task UnaEmpresaDesconocidaEs404(string p_ruta)
    {
        await p_servidor.Como(Servidor.Cliente).GetAsync(p_ruta).Json(404);
    }

    /// <summary>
    /// The rows are an agent on /ajustes, a customer on an /ajustes lookup, an administrator on a
    /// customer route, and a customer saving a section.
    /// </summary>
    [Theory]
    [InlineData(Servidor.Agente, "GET", "/ajustes")]
    [InlineData(Servidor.Cliente, "GET", "/ajustes/tipos-pedido-venta/DAL")]
    [InlineData(Servidor.Admin, "GET", "/tipos-oferta-venta/DAL/01")]
    [InlineData(Servidor.Cliente, "PUT", "/secciones-ajustes/DAL/01/DOCUMENTOS")]
    public async Task UnPerfilQueLaRutaNoAdmiteEs403(string p_email, string p_verbo, string p_ruta)
    {
        var peticion = new HttpRequestMessage(new HttpMethod(p_verbo), p_ruta);
        // A PUT carries a DOCUMENTOS body like the other PUTs in this class; the GETs are sent
        // with no body.
        if (p_verbo == "PUT")
            peticion.Content = Documentos("", []);

        await p_servidor.Como(p_email).SendAsync(peticion).Json(403);
    }
}
