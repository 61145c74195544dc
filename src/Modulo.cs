/*
 * Registers the module's dependencies. It binds option classes to configuration sections and adds
 * the email senders, the template providers and the settings service. It also adds a JSON
 * converter for user-creation requests, the request-user setup, the database context, a shared
 * print controller and a background index generator. ConfiguraAplicacion adds nothing.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Dalrazo.Inyecciones.Configuraciones;
using Dalrazo.Inyecciones.Modelos;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Modelos;
using Dalrazo.Api.Modulo.B2B.Controladores.Usuarios;
using Dalrazo.Emails.Servicios;
using Dalrazo.Emails.Configuraciones;
using Dalrazo.Bd;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Impresion;
using Dalrazo.Impresion.Configuraciones;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B;

public class Modulo : IModulo
{
    public void ConfiguraAplicacion(
        ProveedorDeOpcionesDeConfiguracion p_opciones,
        IHostEnvironment p_entorno)
    {
    }

    public void ConfiguraServicios(
        ProveedorDeOpcionesDeInyeccion p_opciones,
        IConfiguration p_configuracion,
        string p_entorno)
    {

        // Two option types read the same EnvioDeEmails section, while the new-user and
        // order-confirmation options read its AltaDeUsuario and ConfirmacionDePedido subsections,
        // so each email type gets its own sender and templates apart from the shared settings.
        p_opciones.Opciones().Incluye<OpcionesDeEnvioDeEmails>(p_config => p_config.GetSection("EnvioDeEmails"));
        p_opciones.Opciones().Incluye<OpcionesDeEmailDeAltaDeUsuario>(p_config => p_config.GetSection("EnvioDeEmails").GetSection("AltaDeUsuario"));
        p_opciones.Opciones().Incluye<OpcionesDeEmailDeConfirmacionDePedido>(p_config => p_config.GetSection("EnvioDeEmails").GetSection("ConfirmacionDePedido"));
        p_opciones.Opciones().Incluye<OpcionesDeEmail>(p_config => p_config.GetSection("EnvioDeEmails"));
        p_opciones.Opciones().Incluye<OpcionesDeImpresion>(p_config => p_config.GetSection("Impresion"));
        p_opciones.Opciones().Incluye<OpcionesPlantillasExcel>(p_config => p_config.GetSection("PlantillasExcel"));
        p_opciones.Opciones().Incluye<OpcionesPrediccion>(p_config => p_config.GetSection("Prediccion"));
        p_opciones.Opciones().Incluye<OpcionesBuscador>(p_config => p_config.GetSection("IndicesBusquedas"));

        p_opciones.Servicios().IncluyeScoped<IEnvioDeEmails, EnvioDeEmails>();
        p_opciones.Servicios().IncluyeScoped<IEnvioDeEmailsDeAltaDeUsuario, EnvioDeEmailsDeAltaDeUsuario>();
        p_opciones.Servicios().IncluyeScoped<IEnvioDeEmailsDeConfirmacionDePedido, EnvioDeEmailsDeConfirmacionDePedido>();
        // Template providers are transient, so every resolution builds a new instance that reads
        // its options in the constructor.
        p_opciones.Servicios().IncluyeTransient<ProveedorDePlantillasDeEmailDeAltaDeUsuario>();
        p_opciones.Servicios().IncluyeTransient<ProveedorDePlantillasDeEmailDeConfirmacionDePedido>();

        p_opciones.Servicios().IncluyeScoped<IServicioDeAjustes, ServicioDeAjustes>();

        // Chooses the concrete request type from the tip_user value: AD deserializes as an
        // administrator request, while A, C, P and S all share the agent-or-client type.
        p_opciones.ConversoresJson().Incluye(
            Conversor<UsuariosCreaUsuario>.ParaDiscriminador(
                "tip_user",
                new Dictionary<string, Type>()
                {
                    { "AD", typeof(UsuariosCreaUsuarioAdministrador) },
                    { "A", typeof(UsuariosCreaUsuarioAgenteOCliente) },
                    { "C", typeof(UsuariosCreaUsuarioAgenteOCliente) },
                    { "P", typeof(UsuariosCreaUsuarioAgenteOCliente) },
                    { "S", typeof(UsuariosCreaUsuarioAgenteOCliente) }
                }));

        ConfiguracionUsuarioDePeticion.IncluyeUsuarioDePeticion(p_opciones);

        p_opciones.EF().Incluye<ContextoSPYROVA>();
        // One controller for the whole application, built by this factory from the Impresion
        // options bound above; GetRequiredService throws if those options cannot be resolved.
        p_opciones.Servicios().IncluyeSingleton<IControladorImpresion>(p_servicios => {

            var opciones = p_servicios.GetRequiredService<IOptions<OpcionesDeImpresion>>();
            return ControladorImpresion.Obtener(
                opciones.Value.Uid,
                opciones.Value.Url,
                opciones.Value.ServidorReports);
        });

        // GeneradorIndices is registered to run as a background service.
        p_opciones.ServiciosEnSegundoPlano().Incluye<GeneradorIndices>();
    }

}
