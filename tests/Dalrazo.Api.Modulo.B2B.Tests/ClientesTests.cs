/*
 * Covers the customer endpoints under /clientes/DAL: the list per profile, the card, creation and
 * JSON Patch edits, contacts, addresses, remarks, pending-document indicators and consumption, and
 * the 400, 403 and 404 answers. Parche builds the one-operation patch that the edit tests send.
 * All tests in the class share one Servidor, and several create, rename or delete contacts and
 * addresses of customers 100 and 101. Some assertions therefore use Contains, DoesNotContain or a
 * filter instead of an exact list.
 */
using System.Net.Http.Json;
using System.Text;

namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>Customers: the list and card, creation and patches, contacts, addresses, remarks,
/// indicators and consumption, and who may see which customer.</summary>
public class ClientesTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    /// <summary>
    /// A JSON Patch document with one replace at p_ruta, serialized with System.Text.Json and sent
    /// as application/json.
    /// </summary>
    private static StringContent Parche(string p_ruta, object p_valor) =>
        new(System.Text.Json.JsonSerializer.Serialize(new[] { new { op = "replace", path = p_ruta, value = p_valor } }), Encoding.UTF8, "application/json");

    [Fact]
    public async Task LaListaDeClientesDevuelveLosDeLaEmpresa()
    {
        // The admin lists all three customers of company 01.
        var lista = await p_servidor.Como(Servidor.Admin).GetAsync("/clientes/DAL?emp_cod=01&orden=ggclipr_cod").Json();

        Assert.Equal(["100", "101", "200"], lista.Valores("ggclipr_cod"));
    }

    [Theory]
    [InlineData(Servidor.Agente, new[] { "100", "101" })]
    [InlineData(Servidor.Cliente, new[] { "100" })]
    [InlineData(Servidor.Proveedor, new string[0])]
    public async Task CadaPerfilVeSoloSusClientes(string p_email, string[] p_clientes)
    {
        var lista = await p_servidor.Como(p_email).GetAsync("/clientes/DAL?emp_cod=01&orden=ggclipr_cod").Json();

        Assert.Equal(p_clientes, lista.Valores("ggclipr_cod"));
    }

    [Fact]
    public async Task CrearUnClienteLeDaElCodigoSiguiente()
    {
        var cliente = p_servidor.Como(Servidor.Agente);

        // Created in company 02 by the agent and given gvagente_cod 1; it takes the next code,
        // 201, so any other test creating a customer in company 02 on this fixture would move that
        // number.
        var creado = await cliente.PostAsJsonAsync("/clientes/DAL?emp_cod=02", new { ggclipr_nom = "Nuevo", rsocial_cod = "RS9", rsocial_nom = "Nuevo S.L.", web = "https://nuevo.test", monedas_cod = "EUR", idiomas_cod = "ES" }).Json();

        Assert.Equal(201, creado.GetProperty("ggclipr_cod").GetInt32());
        Assert.Equal(1, creado.GetProperty("gvagente_cod").GetInt32());
        Assert.Equal("Nuevo", (await cliente.GetAsync("/clientes/DAL/201?emp_cod=02").Json()).GetProperty("ggclipr_nom").GetString());
    }

    [Fact]
    public async Task LaFichaDelClienteLlevaSuDireccionYCondiciones()
    {
        var ficha = await p_servidor.Como(Servidor.Cliente).GetAsync("/clientes/DAL/100?emp_cod=01").Json();

        Assert.Equal("Rúa do Porto 12", ficha.GetProperty("dir").GetString());
        Assert.Equal("Recibo a 30 días", ficha.GetProperty("rsoccondi").GetProperty("fpago_des").GetString());
    }

    [Fact]
    public async Task ParchearUnClienteCambiaLaSiguienteLectura()
    {
        var cliente = p_servidor.Como(Servidor.Agente);

        await cliente.PatchAsync("/clientes/DAL/101?emp_cod=01", Parche("/web", "https://ria.test")).Json();
        // Patching the key ggclipr_cod is refused with 400 and leaves the earlier web change in
        // place.
        await cliente.PatchAsync("/clientes/DAL/101?emp_cod=01", Parche("/ggclipr_cod", 999)).Json(400);

        Assert.Equal("https://ria.test", (await cliente.GetAsync("/clientes/DAL/101?emp_cod=01").Json()).GetProperty("web").GetString());
    }

    /// <summary>
    /// A customer user reaching 101, or the agent reaching 200 of agent 2, gets 403; customer 999,
    /// a TAL-500 consumption up to 2026-09-30 and a contact named Nadie get 404.
    /// </summary>
    [Theory]
    [InlineData(Servidor.Cliente, "/clientes/DAL/101?emp_cod=01", 403)]
    [InlineData(Servidor.Agente, "/clientes/DAL/200?emp_cod=01", 403)]
    [InlineData(Servidor.Agente, "/clientes/DAL/999?emp_cod=01", 404)]
    [InlineData(Servidor.Cliente, "/clientes/DAL/101/contactos", 403)]
    [InlineData(Servidor.Agente, "/clientes/DAL/200/direcciones", 403)]
    [InlineData(Servidor.Proveedor, "/clientes/DAL/100/observaciones?emp_cod=01", 403)]
    [InlineData(Servidor.Cliente, "/clientes/DAL/999/indicadores/PEDIDOS-PDTES?emp_cod=01", 404)]
    [InlineData(Servidor.Agente, "/clientes/DAL/200/consumos?emp_cod=01", 403)]
    [InlineData(Servidor.Cliente, "/clientes/DAL/100/consumos/TAL-500?emp_cod=01&f_consumo_has=2026-09-30", 404)]
    [InlineData(Servidor.Cliente, "/clientes/DAL/100/contactos/COMPRAS/Nadie", 404)]
    public async Task UnClienteAjenoEs403YUnoDesconocido404(string p_email, string p_ruta, int p_estado)
    {
        await p_servidor.Como(p_email).GetAsync(p_ruta).Json(p_estado);
    }

    /// <summary>
    /// The admin may list customers but is refused the card (403), and a customer user may not
    /// create a customer; XXX is no address type, NADA no indicator, and /nocampo names no field,
    /// each giving 400.
    /// </summary>
    [Theory]
    [InlineData(Servidor.Cliente, "POST", "/clientes/DAL?emp_cod=01", 403)]
    [InlineData(Servidor.Admin, "GET", "/clientes/DAL/100?emp_cod=01", 403)]
    [InlineData(Servidor.Agente, "GET", "/clientes/DAL/100/direcciones/XXX", 400)]
    [InlineData(Servidor.Agente, "GET", "/clientes/DAL/100/indicadores/NADA?emp_cod=01", 400)]
    [InlineData(Servidor.Agente, "PATCH", "/clientes/DAL/100?emp_cod=01", 400)]
    public async Task RolesYParametrosIncorrectos(string p_email, string p_metodo, string p_ruta, int p_estado)
    {
        var peticion = new HttpRequestMessage(new HttpMethod(p_metodo), p_ruta)
        {
            Content = p_metodo == "GET" ? null : p_metodo == "PATCH" ? Parche("/nocampo", "x") : JsonContent.Create(new { ggclipr_nom = "X", monedas_cod = "EUR", idiomas_cod = "ES" }),
        };

        await p_servidor.Como(p_email).SendAsync(peticion).Json(p_estado);
    }

    [Fact]
    public async Task LaListaDeContactosEsLaDelCliente()
    {
        var lista = await p_servidor.Como(Servidor.Agente).GetAsync("/clientes/DAL/101/contactos").Json();

        Assert.Equal(["Iria Souto"], lista.Valores("nombre"));
    }

    [Fact]
    public async Task CrearUnContactoLoAnadeALaLista()
    {
        var cliente = p_servidor.Como(Servidor.Cliente);

        // Adds contact Xan to customer 100; the check uses Contains because other tests also
        // change this list.
        await cliente.PostAsJsonAsync("/clientes/DAL/100/contactos", new { contactip_cod = "LOGISTICA", nombre = "Xan", telefono = "981000113", email = "xan@ferreterianorte.test" }).Json(201);

        Assert.Contains("Xan", (await cliente.GetAsync("/clientes/DAL/100/contactos").Json()).Valores("nombre"));
    }

    [Fact]
    public async Task LaFichaDeUnContacto()
    {
        // A contact is addressed by its type and full name, here an accented name in the path.
        var contacto = await p_servidor.Como(Servidor.Cliente).GetAsync("/clientes/DAL/100/contactos/COMPRAS/Lucía Pérez").Json();

        Assert.Equal("lucia@ferreterianorte.test", contacto.GetProperty("email").GetString());
    }

    [Fact]
    public async Task ParchearUnContactoCambiaLaSiguienteLectura()
    {
        var cliente = p_servidor.Como(Servidor.Agente);

        await cliente.PatchAsync("/clientes/DAL/101/contactos/COMPRAS/Iria Souto", Parche("/telefono", "600000000")).Json();

        Assert.Equal("600000000", (await cliente.GetAsync("/clientes/DAL/101/contactos/COMPRAS/Iria Souto").Json()).GetProperty("telefono").GetString());
    }

    [Fact]
    public async Task RenombrarUnContactoDevuelveElNombreNuevo()
    {
        var cliente = p_servidor.Como(Servidor.Cliente);
        // The rename works on a contact this test creates, and the answer already carries the new
        // name.
        await cliente.PostAsJsonAsync("/clientes/DAL/100/contactos", new { contactip_cod = "LOGISTICA", nombre = "Noa", telefono = "981000114", email = "noa@ferreterianorte.test" }).Json(201);

        var contacto = await cliente.PatchAsync("/clientes/DAL/100/contactos/LOGISTICA/Noa", Parche("/nombre", "Noa Rey")).Json();

        Assert.Equal("Noa Rey", contacto.GetProperty("nombre").GetString());
    }

    [Fact]
    public async Task BorrarUnContactoLoQuita()
    {
        var cliente = p_servidor.Como(Servidor.Cliente);

        // Deletion answers 204, and the same contact then reads 404.
        await cliente.DeleteAsync("/clientes/DAL/100/contactos/FACTURACION/Marcos Vidal").Json(204);

        await cliente.GetAsync("/clientes/DAL/100/contactos/FACTURACION/Marcos Vidal").Json(404);
    }

    [Fact]
    public async Task LaListaDeDireccionesEsLaDelCliente()
    {
        // Excluding ENV with <> gives the same result whether or not BorrarUnaDireccionLaQuita has
        // already deleted the ENV address of customer 100; -tipo sorts descending, SOC before FAC.
        var lista = await p_servidor.Como(Servidor.Agente).GetAsync("/clientes/DAL/100/direcciones?filtros=tipo<>ENV&orden=-tipo").Json();

        Assert.Equal(["SOC", "FAC"], lista.Valores("tipo"));
    }

    [Fact]
    public async Task LaFichaDeUnaDireccion()
    {
        var direccion = await p_servidor.Como(Servidor.Cliente).GetAsync("/clientes/DAL/100/direcciones/FAC").Json();

        Assert.Equal("facturas@ferreterianorte.test", direccion.GetProperty("email").GetString());
    }

    [Fact]
    public async Task CrearUnaDireccionLaAnade()
    {
        var cliente = p_servidor.Como(Servidor.Agente);

        // A new ENV address of customer 101 gets rsocdir_cod 2 and reads back with its province
        // and country names filled in.
        var creada = await cliente.PostAsJsonAsync("/clientes/DAL/101/direcciones/ENV?emp_cod=01", new { rsocdir_nom = "Obra", dir = "Rúa Nova 1", cod_postal = "15002", poblac_cod = "15030", poblac_nom = "A Coruña", provi_cod = "15", paises_cod = "ES", telefono = "981000102", email = "obra@construccionesria.test" }).Json(201);

        Assert.Equal("2", creada.GetProperty("rsocdir_cod").GetString());
        var leida = await cliente.GetAsync("/clientes/DAL/101/direcciones/ENV").Json();
        Assert.Equal("Rúa Nova 1", leida.GetProperty("dir").GetString());
        Assert.Equal("A Coruña/España", $"{leida.GetProperty("provi_nom")}/{leida.GetProperty("paises_nom")}");

        // An address posted with no email keeps email null, both in the answer and in a later
        // read.
        var sinEmail = await cliente.PostAsJsonAsync("/clientes/DAL/101/direcciones/FAC?emp_cod=01", new { rsocdir_nom = "Oficina", dir = "Rúa Nova 2", cod_postal = "15002", poblac_cod = "15030", poblac_nom = "A Coruña", provi_cod = "15", paises_cod = "ES", telefono = "981000103" }).Json(201);
        Assert.Equal(System.Text.Json.JsonValueKind.Null, sinEmail.GetProperty("email").ValueKind);
        Assert.Equal(System.Text.Json.JsonValueKind.Null, (await cliente.GetAsync("/clientes/DAL/101/direcciones/FAC").Json()).GetProperty("email").ValueKind);
        // After the two creations, customer 101 lists SOC, ENV and FAC in that order.
        Assert.Equal(["SOC", "ENV", "FAC"], (await cliente.GetAsync("/clientes/DAL/101/direcciones").Json()).Valores("tipo"));
    }

    [Fact]
    public async Task ParchearUnaDireccionCambiaLaSiguienteLectura()
    {
        var cliente = p_servidor.Como(Servidor.Cliente);

        await cliente.PatchAsync("/clientes/DAL/100/direcciones/FAC?emp_cod=01", Parche("/telefono", "981999999")).Json();

        Assert.Equal("981999999", (await cliente.GetAsync("/clientes/DAL/100/direcciones/FAC").Json()).GetProperty("telefono").GetString());
    }

    [Fact]
    public async Task BorrarUnaDireccionLaQuita()
    {
        var cliente = p_servidor.Como(Servidor.Agente);

        // The agent deletes the ENV address of customer 100 with 204.
        await cliente.DeleteAsync("/clientes/DAL/100/direcciones/ENV?emp_cod=01").Json(204);

        Assert.DoesNotContain("ENV", (await cliente.GetAsync("/clientes/DAL/100/direcciones").Json()).Valores("tipo"));
    }

    [Fact]
    public async Task LaListaDeObservacionesEsLaDelCliente()
    {
        var lista = await p_servidor.Como(Servidor.Cliente).GetAsync("/clientes/DAL/100/observaciones?emp_cod=01&orden=ggobstip_cod").Json();

        Assert.Equal(["ALB", "FAC"], lista.Valores("ggobstip_cod"));
    }

    [Fact]
    public async Task ParchearUnaObservacionCambiaLaSiguienteLectura()
    {
        var cliente = p_servidor.Como(Servidor.Agente);

        // Patching remark type ALB of 101 changes its comment, and the remark list of 101 then
        // holds only that one.
        await cliente.PatchAsync("/clientes/DAL/101/observaciones/ALB?emp_cod=01", Parche("/comentario", "Llamar antes.")).Json();

        Assert.Equal(["Llamar antes."], (await cliente.GetAsync("/clientes/DAL/101/observaciones?emp_cod=01").Json()).Valores("comentario"));
    }

    /// <summary>
    /// Customer 100 has one pending offer, order and delivery note and no pending invoice; the
    /// answer is a bare JSON number.
    /// </summary>
    [Theory]
    [InlineData("OFERTAS-PDTES", 1)]
    [InlineData("PEDIDOS-PDTES", 1)]
    [InlineData("ALBARANES-PDTES", 1)]
    [InlineData("FACTURAS-PDTES", 0)]
    public async Task LosIndicadoresCuentanLosDocumentosPendientes(string p_indicador, int p_valor)
    {
        var valor = await p_servidor.Como(Servidor.Cliente).GetAsync($"/clientes/DAL/100/indicadores/{p_indicador}?emp_cod=01").Json();

        Assert.Equal(p_valor, valor.GetInt32());
    }

    [Fact]
    public async Task LosConsumosSonLosArticulosEntregados()
    {
        // From 2026-01-01 all four articles these tests use appear, sorted by code.
        var lista = await p_servidor.Como(Servidor.Cliente).GetAsync("/clientes/DAL/100/consumos?emp_cod=01&f_consumo_des=2026-01-01&orden=gaart_cod").Json();

        Assert.Equal(["ARA-8", "TAL-500", "TOR-M8", "TUE-M8"], lista.Valores("gaart_cod"));
    }

    [Fact]
    public async Task LaFichaDeUnConsumoSumaSusEntregas()
    {
        // Up to 2025-03-31, TUE-M8 sums to 330 units, and its last delivery is note 903.
        var consumo = await p_servidor.Como(Servidor.Cliente).GetAsync("/clientes/DAL/100/consumos/TUE-M8?emp_cod=01&f_consumo_has=2025-03-31").Json();

        Assert.Equal(330, consumo.GetProperty("cantidad_total").GetDecimal());
        Assert.Equal(903, consumo.GetProperty("n_albaran_ult_consumo").GetInt32());
    }
}
