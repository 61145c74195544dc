using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;

namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>The host stand-in run in process, with its own mail and index folders and a fresh
/// copy of the seed data.</summary>
public class Servidor : WebApplicationFactory<Program>
{
    public const string Admin = "admin@dalrazo.test";
    public const string Agente = "agente@dalrazo.test";
    public const string Cliente = "cliente@dalrazo.test";
    public const string Proveedor = "proveedor@dalrazo.test";
    public const string Soporte = "soporte@dalrazo.test";

    public string CarpetaDeCorreo { get; } = Path.Combine(Path.GetTempPath(), "b2b-tests", Guid.NewGuid().ToString("N"), "correo");

    public string CarpetaDeIndices { get; } = Path.Combine(Path.GetTempPath(), "b2b-tests", Guid.NewGuid().ToString("N"), "indices");

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseContentRoot(AppContext.BaseDirectory);
        builder.UseSetting("EnvioDeEmails:CarpetaDeRecogida", CarpetaDeCorreo);
        builder.UseSetting("IndicesBusquedas:Ruta", CarpetaDeIndices);
    }

    /// <summary>A client signed in as the user of the e-mail; null: not signed in.</summary>
    public HttpClient Como(string? p_email)
    {
        var cliente = CreateClient();
        if (p_email is not null)
            cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Usuario", p_email);
        return cliente;
    }
}

public static class Respuestas
{
    /// <summary>The body as JSON, after checking the status.</summary>
    public static async Task<JsonElement> Json(this Task<HttpResponseMessage> p_respuesta, int p_estado = 200)
    {
        var respuesta = await p_respuesta;
        var texto = await respuesta.Content.ReadAsStringAsync();
        Assert.True((int)respuesta.StatusCode == p_estado, $"{(int)respuesta.StatusCode} {texto}");
        return texto.Length == 0 ? default : JsonDocument.Parse(texto).RootElement.Clone();
    }

    /// <summary>The values of one property of each element of a JSON array.</summary>
    public static string[] Valores(this JsonElement p_lista, string p_propiedad) =>
        p_lista.EnumerateArray().Select(e => e.GetProperty(p_propiedad).ToString()).ToArray();
}
