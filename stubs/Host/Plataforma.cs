// Stand-in of the host's own pieces: the unit of work over the in-memory database, the exception
// filter, the enum binder provider, the sign-in handler and the platform services the use cases take.
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Security.Claims;
using System.Text.Encodings.Web;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Autenticacion.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Idiomas.Modelos;
using Dalrazo.Modelos;
using Dalrazo.Mvc.Binders;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Binders;
using Microsoft.Extensions.Options;

namespace Dalrazo.Api.Host;

/// <summary>Runs each piece of work under the database's lock; a failed work leaves no writes.</summary>
public class UnidadDeTrabajo(ContextoSPYROVA p_contexto) : IUnidadDeTrabajo
{
    public T Ejecuta<T>(Func<T> p_trabajo) => p_contexto.Ejecuta(p_trabajo);

    public void Ejecuta(Action p_trabajo) => p_contexto.Ejecuta(() => { p_trabajo(); return 0; });
}

/// <summary>The platform's exceptions as problem+json answers.</summary>
public class FiltroDeExcepciones : IExceptionFilter
{
    public void OnException(ExceptionContext context)
    {
        var excepcion = context.Exception;
        var respuesta = excepcion.GetType().GetCustomAttribute<RespuestaAttribute>();
        var estado = excepcion switch
        {
            ParametrosIncorrectosException => HttpStatusCode.BadRequest,
            NoAutorizadoException => HttpStatusCode.Unauthorized,
            NoPermitidoException => HttpStatusCode.Forbidden,
            NoExisteException => HttpStatusCode.NotFound,
            NoDisponibleException => HttpStatusCode.ServiceUnavailable,
            _ when respuesta is not null => respuesta.Codigo,
            _ => HttpStatusCode.InternalServerError,
        };
        var problema = new ProblemDetails { Status = (int)estado, Title = respuesta?.Titulo ?? estado.ToString(), Detail = excepcion.Message };
        if (respuesta?.IncluyeDatos == true || excepcion.Data.Count > 0)
            foreach (var clave in excepcion.Data.Keys)
                problema.Extensions[clave.ToString()!] = excepcion.Data[clave];
        context.Result = new ObjectResult(problema) { StatusCode = (int)estado, ContentTypes = { "application/problem+json" } };
        context.ExceptionHandled = true;
    }
}

/// <summary>Binds every enum of a route or query by EnumBinder.</summary>
public class ProveedorDeEnumBinder : IModelBinderProvider
{
    public IModelBinder? GetBinder(ModelBinderProviderContext context)
    {
        var tipo = Nullable.GetUnderlyingType(context.Metadata.ModelType) ?? context.Metadata.ModelType;
        return tipo.IsEnum && context.BindingInfo.BindingSource != BindingSource.Body
            ? new BinderTypeModelBinder(typeof(EnumBinder<>).MakeGenericType(tipo))
            : null;
    }
}

/// <summary>Sign-in stand-in: "Authorization: Usuario &lt;e-mail&gt;" signs in the user of that
/// e-mail in the users table, with the claims the module reads.</summary>
public class AutenticacionUsuario(IOptionsMonitor<AuthenticationSchemeOptions> p_opciones, ILoggerFactory p_log, UrlEncoder p_codificador, ContextoSPYROVA p_contexto)
    : AuthenticationHandler<AuthenticationSchemeOptions>(p_opciones, p_log, p_codificador)
{
    public const string Esquema = "Usuario";

    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        var cabecera = Request.Headers.Authorization.ToString();
        if (!cabecera.StartsWith(Esquema + " ", StringComparison.OrdinalIgnoreCase))
            return Task.FromResult(AuthenticateResult.NoResult());
        var email = cabecera[(Esquema.Length + 1)..].Trim();
        var usuario = p_contexto.Ejecuta(() => p_contexto.Tabla<Usuario>("usuarios")
            .FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase)));
        if (usuario is null)
            return Task.FromResult(AuthenticateResult.Fail("Usuario desconocido"));
        var claims = new List<Claim>
        {
            new(ClaimTypes.NameIdentifier, IdUsuario.CreaParaEmail(usuario.Email).Hash),
            new(ClaimTypes.Email, usuario.Email),
            new(ClaimTypes.Role, usuario.Tip_user),
        };
        if (usuario.Usrnom_cod is not null) claims.Add(new("usrnom_cod", usuario.Usrnom_cod));
        if (usuario.Xxx_cod is not null) claims.Add(new("xxx_cod", usuario.Xxx_cod));
        var principal = new ClaimsPrincipal(new ClaimsIdentity(claims, Esquema));
        return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(principal, Esquema)));
    }
}

/// <summary>The platform services the module's use cases take from the host.</summary>
public static class ServiciosDePlataforma
{
    /// <summary>The culture of a request that asks for none, or for none that exists.</summary>
    public const string CulturaPredeterminada = "es-ES";

    public static void Incluye(IServiceCollection p_servicios)
    {
        p_servicios.AddSingleton<IServicioDeTokens, ServicioDeTokens>();
        p_servicios.AddScoped(p => new IdiomaDePeticion(Cultura(p.GetRequiredService<IHttpContextAccessor>().HttpContext)));
        // The HTTP clients the forecast use cases reach the outside engines with.
        p_servicios.AddHttpClient();
    }

    /// <summary>The first culture of the Accept-Language header, by quality, that exists.</summary>
    private static CultureInfo Cultura(HttpContext? p_contexto)
    {
        var pedidas = p_contexto?.Request.GetTypedHeaders().AcceptLanguage
            .OrderByDescending(l => l.Quality ?? 1).Select(l => l.Value.ToString()) ?? [];
        foreach (var nombre in pedidas.Where(n => n != "*"))
        {
            try
            {
                return CultureInfo.GetCultureInfo(nombre);
            }
            catch (CultureNotFoundException)
            {
            }
        }
        return CultureInfo.GetCultureInfo(CulturaPredeterminada);
    }
}
