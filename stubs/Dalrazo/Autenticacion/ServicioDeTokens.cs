// Stand-in for the platform's one-time token service (Dalrazo.Autenticacion.Servicios): issues a
// random token for a user of an application and remembers it until it is redeemed once.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using Dalrazo.Modelos;

namespace Dalrazo.Autenticacion.Servicios;

public interface IServicioDeTokens
{
    /// <summary>A new random token for the user of the application.</summary>
    string GeneraTokenDeUsoUnico(string p_aplicacion, Email p_email);

    /// <summary>True the first time the token issued to that user is presented; false after.</summary>
    bool CanjeaTokenDeUsoUnico(string p_aplicacion, Email p_email, string p_token);
}

public class ServicioDeTokens : IServicioDeTokens
{
    private readonly ConcurrentDictionary<string, (string Aplicacion, string Email)> emitidos = new();

    public string GeneraTokenDeUsoUnico(string p_aplicacion, Email p_email)
    {
        var token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
        emitidos[token] = (p_aplicacion, p_email.ToString().ToLowerInvariant());
        return token;
    }

    public bool CanjeaTokenDeUsoUnico(string p_aplicacion, Email p_email, string p_token) =>
        emitidos.TryGetValue(p_token, out var emitido)
        && emitido == (p_aplicacion, p_email.ToString().ToLowerInvariant())
        && emitidos.TryRemove(p_token, out _);
}
