/*
 * Tests user management under /usuarios, allowed only for administrators, and the signed-in user's
 * own record under /yo. Users are addressed by an id hashed from their e-mail, which Id rebuilds
 * locally so tests need no lookup. Creating a user drops a mail file into the host's pickup
 * folder, and the tokens service is taken from the host's own container to redeem the token found
 * there. Tests that add or change users use their own e-mails, so seeded users keep the values
 * other tests assert.
 */
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.RegularExpressions;
using Dalrazo.Autenticacion.Servicios;
using Dalrazo.Modelos;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>The users of the platform (/usuarios, administrators only) and the signed-in user (/yo).</summary>
public class UsuariosTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    /// <summary>
    /// Same hash the server uses as the user id, so URLs can be built straight from an e-mail.
    /// </summary>
    private static string Id(string p_email) => IdUsuario.CreaParaEmail(p_email).Hash;

    /// <summary>
    /// xxx_cod is an object because agents and customers take a number while other users take a
    /// text code.
    /// </summary>
    private static object Alta(string p_email, string p_tip_user, object p_xxx_cod) =>
        new { email = p_email, tip_user = p_tip_user, xxx_cod = p_xxx_cod, empgrupo_cod = "DAL", emp_cod = "01" };

    /// <summary>
    /// The media type is a parameter, so PATCH tests can send plain JSON or JSON Patch, and POST
    /// tests can send a raw body.
    /// </summary>
    private static HttpContent Parche(string p_tipo, string p_json) =>
        new StringContent(p_json, Encoding.UTF8, p_tipo);

    [Fact]
    public async Task DameListaPaginaLosUsuariosConSuPerfil()
    {
        // The filter leaves out support users; two per page, first page.
        var respuesta = await p_servidor.Como(Servidor.Admin).GetAsync("/usuarios?orden=email&filtros=tip_user<>S&elementos=2&pagina=1");
        // Keeps the response for its headers while Json checks and parses it.
        var lista = await Task.FromResult(respuesta).Json();

        Assert.Equal(["admin@dalrazo.test", "agente@dalrazo.test"], lista.Valores("email"));
        Assert.Equal(["ADMIN", "1"], lista.Valores("xxx_cod"));
        // A next-page header points to page 2.
        Assert.EndsWith("pagina=2", respuesta.Headers.GetValues("pagina-siguiente").Single());
    }

    [Fact]
    public async Task CreaUnUsuarioQuePuedeEntrarEnSeguida()
    {
        var creado = await p_servidor.Como(Servidor.Admin).PostAsJsonAsync("/usuarios", Alta("nueva.agente@dalrazo.test", "A", 1)).Json(201);

        // The created id equals the hash of the e-mail.
        Assert.Equal(Id("nueva.agente@dalrazo.test"), creado.GetProperty("id").GetString());
        Assert.Equal("Grupo Dalrazo", creado.GetProperty("empgrupo_nom").GetString());
        // The new user is accepted by /yo at once, with the xxx_cod it was created with.
        var yo = await p_servidor.Como("nueva.agente@dalrazo.test").GetAsync("/yo").Json();
        Assert.Equal(1, yo.GetProperty("xxx_cod").GetInt32());
    }

    [Fact]
    public async Task ElCorreoDeAltaLlevaUnTokenDeUsoUnico()
    {
        await p_servidor.Como(Servidor.Admin).PostAsJsonAsync("/usuarios", Alta("jgarcia@dalrazo.test", "AD", "JGARCIA")).Json(201);

        // Single fails unless exactly one mail in the pickup folder is addressed to the new user.
        var eml = Directory.GetFiles(p_servidor.CarpetaDeCorreo, "*.eml").Select(File.ReadAllText)
            .Single(t => t.Contains("To: jgarcia@dalrazo.test"));
        // The token is the text inside the first code element of the mail.
        var token = Regex.Match(eml, "<code>([^<]+)</code>").Groups[1].Value;
        Assert.Contains("Hola, Juan García", eml);
        // The link in the mail must carry the token URL-escaped.
        Assert.Contains("token=" + Uri.EscapeDataString(token), eml);
        var tokens = p_servidor.Services.GetRequiredService<IServicioDeTokens>();
        // Redeeming through the host's own token service proves the mailed token is valid.
        Assert.True(tokens.CanjeaTokenDeUsoUnico("B2B", (Email)"jgarcia@dalrazo.test", token));
    }

    [Fact]
    public async Task UnSegundoUsuarioConElMismoEmailEs400()
    {
        var cliente = p_servidor.Como(Servidor.Admin);

        // This e-mail differs from the seeded customer's only in letter case, and it is still
        // refused.
        await cliente.PostAsJsonAsync("/usuarios", Alta("Cliente@Dalrazo.test", "C", 101)).Json(400);
        // The existing user keeps its code 100, so the refused request changed nothing.
        Assert.Equal("100", (await cliente.GetAsync("/usuarios/" + Id(Servidor.Cliente)).Json()).GetProperty("xxx_cod").ToString());
    }

    [Fact]
    public async Task DameFichaDeUnUsuario()
    {
        var ficha = await p_servidor.Como(Servidor.Admin).GetAsync("/usuarios/" + Id(Servidor.Proveedor)).Json();

        Assert.Equal(["P", "500", "Pedro Proveedor", "Dalrazo Suministros", "Español"],
            new[] { "tip_user", "xxx_cod", "nombre", "emp_nom", "idiomas_des" }.Select(c => ficha.GetProperty(c).ToString()));
    }

    [Fact]
    public async Task ActualizaUnUsuarioConUnJsonPatch()
    {
        var cliente = p_servidor.Como(Servidor.Admin);
        await cliente.PostAsJsonAsync("/usuarios", Alta("mlopez@dalrazo.test", "AD", "MLOPEZ")).Json(201);

        // A plain application/json body is accepted as a patch; changing emp_cod also changes
        // emp_nom.
        var usuario = await cliente.PatchAsync("/usuarios/" + Id("mlopez@dalrazo.test"), Parche("application/json",
            """[{"op":"replace","path":"/nombre","value":"María López Ruiz"},{"op":"replace","path":"/emp_cod","value":"02"}]""")).Json();

        Assert.Equal(["AD", "MLOPEZ", "María López Ruiz", "Dalrazo Industrial"],
            new[] { "tip_user", "xxx_cod", "nombre", "emp_nom" }.Select(c => usuario.GetProperty(c).ToString()));
        // Reading the user again confirms the name was stored.
        Assert.Equal("María López Ruiz", (await cliente.GetAsync("/usuarios/" + Id("mlopez@dalrazo.test")).Json()).GetProperty("nombre").GetString());
        // The e-mail cannot be changed by a patch.
        await cliente.PatchAsync("/usuarios/" + Id("mlopez@dalrazo.test"), Parche("application/json", """[{"op":"replace","path":"/email","value":"otra@dalrazo.test"}]""")).Json(400);
    }

    [Fact]
    public async Task BorraUnUsuarioQueYaNoPuedeEntrar()
    {
        var cliente = p_servidor.Como(Servidor.Admin);
        await cliente.PostAsJsonAsync("/usuarios", Alta("baja@dalrazo.test", "C", 101)).Json(201);

        await cliente.DeleteAsync("/usuarios/" + Id("baja@dalrazo.test")).Json(204);

        // A deleted user is no longer signed in: 401.
        await p_servidor.Como("baja@dalrazo.test").GetAsync("/yo").Json(401);
        // The administrator cannot delete its own user.
        await cliente.DeleteAsync("/usuarios/" + Id(Servidor.Admin)).Json(403);
    }

    [Theory]
    [InlineData("GET")]
    [InlineData("PATCH")]
    [InlineData("DELETE")]
    public async Task UnIdDesconocidoEs404(string p_verbo)
    {
        // Only PATCH carries a body; the same unknown id serves every verb.
        var peticion = new HttpRequestMessage(new HttpMethod(p_verbo), "/usuarios/" + Id("nadie@dalrazo.test"))
        {
            Content = p_verbo == "PATCH" ? Parche("application/json", """[{"op":"replace","path":"/nombre","value":"X"}]""") : null,
        };

        await p_servidor.Como(Servidor.Admin).SendAsync(peticion).Json(404);
    }

    [Theory]
    [InlineData(Servidor.Agente)]
    [InlineData(Servidor.Cliente)]
    [InlineData(Servidor.Soporte)]
    public async Task SoloUnAdministradorVeLosUsuarios(string p_email)
    {
        // Agents, customers and support users all get 403 on the list.
        await p_servidor.Como(p_email).GetAsync("/usuarios").Json(403);
    }

    [Theory]
    [InlineData("""{"email":"z@dalrazo.test","tip_user":"C","empgrupo_cod":"DAL","emp_cod":"01"}""")]
    [InlineData("""{"email":"z@dalrazo.test","tip_user":"C","xxx_cod":101,"empgrupo_cod":"DAL","emp_cod":"09"}""")]
    public async Task UnAltaMalFormadaEs400(string p_cuerpo)
    {
        // The first body has no xxx_cod; the second uses company 09; both are refused with 400.
        await p_servidor.Como(Servidor.Admin).PostAsync("/usuarios", Parche("application/json", p_cuerpo)).Json(400);
    }

    [Fact]
    public async Task YoDameFichaDevuelveElUsuarioQuePide()
    {
        var yo = await p_servidor.Como(Servidor.Soporte).GetAsync("/yo").Json();

        // The support user's language description and its code.
        Assert.Equal(["S", "Inglés", "en"], new[] { "tip_user", "idiomas_des", "idioma" }.Select(c => yo.GetProperty(c).ToString()));
    }

    [Fact]
    public async Task YoActualizaCambiaSoloLoPropioEnElIdiomaDeLaPeticion()
    {
        var cliente = p_servidor.Como(Servidor.Agente);
        // The request asks for British English.
        cliente.DefaultRequestHeaders.AcceptLanguage.Add(new StringWithQualityHeaderValue("en-GB"));

        var yo = await cliente.PatchAsync("/yo", Parche("application/json-patch+json",
            """[{"op":"replace","path":"/nombre","value":"Alberto A. Agente"}]""")).Json();

        // The name changes, xxx_cod stays, and idioma takes the request's language.
        Assert.Equal(["Alberto A. Agente", "1", "en-GB"], new[] { "nombre", "xxx_cod", "idioma" }.Select(c => yo.GetProperty(c).ToString()));
        // Changing one's own user type is refused.
        await cliente.PatchAsync("/yo", Parche("application/json-patch+json", """[{"op":"replace","path":"/tip_user","value":"AD"}]""")).Json(403);
        // The customer gets 403 even with an empty patch.
        await p_servidor.Como(Servidor.Cliente).PatchAsync("/yo", Parche("application/json-patch+json", "[]")).Json(403);
    }
}
