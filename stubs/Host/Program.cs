// Stand-in of the platform's host program: builds the web application, loads the module through
// its IModulo class, registers its use cases and services, the data-layer stand-in and the
// sign-in stand-in, and maps the platform's exceptions to HTTP answers.
using System.Reflection;
using System.Text.Json.Serialization;
using Dalrazo.Api.Host;
using Dalrazo.Api.Modulo.B2B;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Inyecciones.Atributos;
using Dalrazo.Inyecciones.Configuraciones;
using Macross.Json.Extensions;
using Microsoft.AspNetCore.Authentication;

var builder = WebApplication.CreateBuilder(args);
var conversores = new List<JsonConverter>();
var modulo = new Modulo();
modulo.ConfiguraServicios(new ProveedorDeOpcionesDeInyeccion(builder.Services, builder.Configuration, conversores), builder.Configuration, builder.Environment.EnvironmentName);

// Every [CasoDeUso] and [Servicio] class of the module, under the type and lifetime it names.
foreach (var tipo in typeof(Modulo).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract))
{
    var registros = tipo.GetCustomAttributes<CasoDeUsoAttribute>().Select(a => (a.Tipo, a.Duracion))
        .Concat(tipo.GetCustomAttributes<ServicioAttribute>().Select(a => (a.Tipo, a.Duracion)));
    foreach (var (servicio, duracion) in registros.Distinct())
        if (!builder.Services.Any(d => d.ServiceType == servicio && d.ImplementationType == tipo))
            builder.Services.Add(new ServiceDescriptor(servicio, tipo, duracion));
}

// What the host supplies: the request, the unit of work and the repositories.
builder.Services.AddHttpContextAccessor();
builder.Services.AddSingleton<IUnidadDeTrabajo, UnidadDeTrabajo>();
foreach (var tipo in typeof(UnidadDeTrabajo).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && t.Namespace == "Dalrazo.Api.Host.Repositorios"))
    foreach (var interfaz in tipo.GetInterfaces().Where(i => i.Name.StartsWith("IRepositorioDe")))
        builder.Services.AddSingleton(interfaz, tipo);
ServiciosDePlataforma.Incluye(builder.Services);

builder.Services.AddControllers(p_opciones =>
    {
        p_opciones.Filters.Add<FiltroDeExcepciones>();
        p_opciones.SuppressImplicitRequiredAttributeForNonNullableReferenceTypes = true;
        p_opciones.ModelBinderProviders.Insert(0, new ProveedorDeEnumBinder());
    })
    .AddApplicationPart(typeof(Modulo).Assembly)
    .AddJsonOptions(p_opciones =>
    {
        p_opciones.JsonSerializerOptions.Converters.Add(new JsonStringEnumMemberConverter());
        foreach (var conversor in conversores)
            p_opciones.JsonSerializerOptions.Converters.Add(conversor);
    });
builder.Services.AddAuthentication(AutenticacionUsuario.Esquema)
    .AddScheme<AuthenticationSchemeOptions, AutenticacionUsuario>(AutenticacionUsuario.Esquema, null);
builder.Services.AddAuthorization();

var app = builder.Build();
modulo.ConfiguraAplicacion(new ProveedorDeOpcionesDeConfiguracion(app.Services), app.Environment);
app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();
app.Run();

public partial class Program;
