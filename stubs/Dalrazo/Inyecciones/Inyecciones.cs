// Stand-in for the platform's dependency-injection surface (Dalrazo.Inyecciones.*): the host
// hands these to the module, and they map its calls onto the IServiceCollection.
using System.Text.Json.Serialization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Dalrazo.Inyecciones.Atributos
{
    /// <summary>Registers the class under the type and lifetime given.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ServicioAttribute(Type p_tipo, ServiceLifetime p_duracion = ServiceLifetime.Scoped) : Attribute
    {
        public Type Tipo { get; } = p_tipo;

        public ServiceLifetime Duracion { get; } = p_duracion;
    }
}

namespace Dalrazo.Inyecciones.Modelos
{
    /// <summary>A module the host loads.</summary>
    public interface IModulo
    {
        void ConfiguraServicios(Configuraciones.ProveedorDeOpcionesDeInyeccion p_opciones, IConfiguration p_configuracion, string p_entorno);

        void ConfiguraAplicacion(Configuraciones.ProveedorDeOpcionesDeConfiguracion p_opciones, IHostEnvironment p_entorno);
    }
}

namespace Dalrazo.Inyecciones.Configuraciones
{
    public class ProveedorDeOpcionesDeInyeccion(IServiceCollection p_servicios, IConfiguration p_configuracion, IList<JsonConverter> p_conversores)
    {
        public OpcionesInyeccion Opciones() => new(p_servicios, p_configuracion);

        public ServiciosInyeccion Servicios() => new(p_servicios);

        public ConversoresInyeccion ConversoresJson() => new(p_conversores);

        public EFInyeccion EF() => new(p_servicios);

        public SegundoPlanoInyeccion ServiciosEnSegundoPlano() => new(p_servicios);
    }

    public class ProveedorDeOpcionesDeConfiguracion(IServiceProvider p_servicios)
    {
        public IServiceProvider Servicios { get; } = p_servicios;
    }

    public class OpcionesInyeccion(IServiceCollection p_servicios, IConfiguration p_configuracion)
    {
        public void Incluye<T>(Func<IConfiguration, IConfiguration> p_seccion) where T : class =>
            p_servicios.Configure<T>(p_seccion(p_configuracion));
    }

    public class ServiciosInyeccion(IServiceCollection p_servicios)
    {
        public void IncluyeScoped<TServicio, TImplementacion>() where TServicio : class where TImplementacion : class, TServicio =>
            p_servicios.AddScoped<TServicio, TImplementacion>();

        public void IncluyeScoped<TServicio>(Func<IServiceProvider, TServicio?> p_fabrica) where TServicio : class =>
            p_servicios.AddScoped<TServicio>(p_fabrica!);

        public void IncluyeTransient<TServicio>() where TServicio : class =>
            p_servicios.AddTransient<TServicio>();

        public void IncluyeSingleton<TServicio>(Func<IServiceProvider, TServicio> p_fabrica) where TServicio : class =>
            p_servicios.AddSingleton<TServicio>(p_fabrica);
    }

    public class ConversoresInyeccion(IList<JsonConverter> p_conversores)
    {
        public void Incluye(JsonConverter p_conversor) => p_conversores.Add(p_conversor);
    }

    public class EFInyeccion(IServiceCollection p_servicios)
    {
        public void Incluye<TContexto>() where TContexto : class => p_servicios.AddSingleton<TContexto>();
    }

    public class SegundoPlanoInyeccion(IServiceCollection p_servicios)
    {
        public void Incluye<TServicio>() where TServicio : class, IHostedService => p_servicios.AddHostedService<TServicio>();
    }
}
