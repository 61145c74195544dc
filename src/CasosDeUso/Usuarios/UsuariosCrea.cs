/*
 * Creates a B2B user, reads the stored row back to build the result, and emails the new user a
 * message with a single-use token. The profile type is validated and decides how the extra code is
 * stored before any unit of work starts. Inside the unit of work the steps run in order: insert,
 * read back, pick templates, make the token, fill the templates, send.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Usuarios;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Autenticacion.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Modelos;
using System.Net;
using Utilidades = Dalrazo.Utilidades;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Usuarios;

[CasoDeUso(typeof(IUsuariosCrea), ServiceLifetime.Scoped)]
public class UsuariosCrea : IUsuariosCrea
{
    private readonly IRepositorioDeUsuarios repositorio;
    private readonly IServicioDeTokens servicioTokens;
    private readonly IEnvioDeEmailsDeAltaDeUsuario envioDeEmails;
    /// <summary>
    /// Options value captured once at construction; its UrlBase is placed into the email text.
    /// </summary>
    private readonly OpcionesDeEmail opcionesDeEmail;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly ProveedorDePlantillasDeEmailDeAltaDeUsuario proveedorDePlantillas;

    public UsuariosCrea(IUnidadDeTrabajo p_unidadDeTrabajo,
                        IEnvioDeEmailsDeAltaDeUsuario p_envioDeEmails,
                        ProveedorDePlantillasDeEmailDeAltaDeUsuario p_proveedorDePlantillas,
                        IServicioDeTokens p_servicioTokens,
                        IRepositorioDeUsuarios p_repositorio,
                        IOptions<OpcionesDeEmail> p_opcionesDeEmail)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        envioDeEmails = p_envioDeEmails;
        proveedorDePlantillas = p_proveedorDePlantillas;
        servicioTokens = p_servicioTokens;
        repositorio = p_repositorio;
        opcionesDeEmail = p_opcionesDeEmail.Value;
    }

    /// <summary>
    /// p_xxx_cod is untyped. For "AD" it must be a string or null; for the other profiles it must
    /// be a boxed int or null, because the casts below throw InvalidCastException on any other
    /// type.
    /// </summary>
    public IUsuariosCrea.IUsuario Ejecuta(Email p_email, string p_tip_user, object p_xxx_cod, string p_empgrupo_cod, string p_emp_cod)
    {
        // Splits the single input into the two repository columns. Example: "C" with a boxed 42
        // gives (42, null), and "AD" with a string gives (null, that string). Any other profile
        // throws ArgumentException.
        var (v_xxx_cod, v_usrnom_cod) = p_tip_user switch
        {
            "AD" => ((int?)null, (string?)p_xxx_cod),
            "A" or "C" or "P" or "S" => ((int?)p_xxx_cod, (string?)null),
            _ => throw new ArgumentException("No es un perfil de usuario válido", nameof(p_tip_user))
        };

        // Derived from the email before the unit of work; its Hash becomes the identifier in the
        // result.
        var v_id = IdUsuario.CreaParaEmail(p_email);
        return unidadDeTrabajo.Ejecuta(() =>
        {
            repositorio.CreaUsuario(p_email.ToString(),
                                    "B2B",
                                    p_empgrupo_cod,
                                    p_emp_cod,
                                    p_tip_user,
                                    v_xxx_cod,
                                    v_usrnom_cod);

            // Read back in the same unit of work so the result carries values the insert was not
            // given, such as the name, the company names and the language.
            var v_fila = repositorio.DameUsuario(p_email.ToString());

            // The shape is chosen from the requested profile; the switch above has already
            // rejected unknown types, so anything but "AD" is an agent or customer.
            var v_usuario = p_tip_user == "AD"
                ? (IUsuariosCrea.IUsuario)new IUsuariosCrea.UsuarioAdministrador((IdUsuario)v_id.Hash,
                                                                                                 p_email,
                                                                                                 v_fila.Nombre,
                                                                                                 v_fila.Empgrupo_cod,
                                                                                                 v_fila.Empgrupo_nom,
                                                                                                 v_fila.Emp_cod,
                                                                                                 v_fila.Emp_nom,
                                                                                                 v_fila.Idiomas_cod,
                                                                                                 v_fila.Idiomas_des,
                                                                                                 v_fila.Culture_info,
                                                                                                 v_fila.Tip_user,
                                                                                                 v_fila.Usrnom_cod)
                : new IUsuariosCrea.UsuarioAgenteOCliente((IdUsuario)v_id.Hash,
                                                         p_email,
                                                         v_fila.Nombre,
                                                         v_fila.Empgrupo_cod,
                                                         v_fila.Empgrupo_nom,
                                                         v_fila.Emp_cod,
                                                         v_fila.Emp_nom,
                                                         v_fila.Idiomas_cod,
                                                         v_fila.Idiomas_des,
                                                         v_fila.Culture_info,
                                                         v_fila.Tip_user,
                                                         v_fila.Xxx_cod);

            // Templates are chosen by the stored user's language, not by anything the caller sent.
            var (v_asunto, v_mensaje) = proveedorDePlantillas.DamePlantillas(new { Idioma = v_usuario.Idioma, v_usuario.Idiomas_cod });

            var v_token = servicioTokens.GeneraTokenDeUsoUnico("B2B", p_email);
            // The templates get the token both raw and URL-encoded, so it can sit in a link's
            // query string; for example, a "+" in the token becomes "%2B".
            var v_token_codificado = WebUtility.UrlEncode(v_token);
            (v_asunto, v_mensaje) = Utilidades.InterpolacionDeCadenas.Interpola(new
            {
                v_usuario.Nombre,
                Email = p_email,
                Token = v_token,
                Token_codificado = v_token_codificado,
                UrlBase = opcionesDeEmail.UrlBase
            },
                                                                                v_asunto,
                                                                                v_mensaje);

            // Sending happens inside the unit of work, so an exception here leaves it like any
            // other failure in these steps.
            envioDeEmails.Envia(p_email, v_asunto, v_mensaje);

            return v_usuario;
        });
    }
}
