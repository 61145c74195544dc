/*
 * Confirms a user's cart as a sales order, then prints the order to an in-memory PDF and emails
 * the user a confirmation. Ejecuta first checks that the caller owns the cart and that the cart
 * offer type is configured. It then runs three steps in order: ConfirmaCarrito creates and reloads
 * the order and its shipping address; ImpresionPedido loads the report template and the user
 * record and may produce a PDF; EnviaEmail builds and sends the message. Print and email failures
 * are only traced, so the order stays confirmed. PostEjecuta is an empty hook that subclasses can
 * override to run after the email step.
 */
using System.Globalization;
using Microsoft.Extensions.Options;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Carritos;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Impresion;
using Dalrazo.Impresion.Documentos;
using Dalrazo.Modelos;

using Extensiones = Dalrazo.Utilidades.StringExtensiones;
using Interpola = Dalrazo.Utilidades.InterpolacionDeCadenas;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Carritos;

[CasoDeUso(typeof(ICarritosConfirma))]
public class CarritosConfirma( IUnidadDeTrabajo p_unidadDeTrabajo
                                , IRepositorioDeCarritos p_repositorio
                                , IRepositorioDePedidosVenta p_repositorioPedidos
                                , IRepositorioDeUsuarios p_repositorioUsuarios
                                , IRepositorioDeImpresiones p_repositorioImpresiones
                                , UsuarioDePeticion p_usuario
                                , IServicioDeAjustes p_ajustes
                                , IControladorImpresion p_controladorImpresion
                                , ProveedorDePlantillasDeEmailDeConfirmacionDePedido p_proveedorDePlantillas
                                , IEnvioDeEmailsDeConfirmacionDePedido p_envioDeEmails
                                , IOptions<OpcionesDeEmail> opcionesDeEmail
                                ) : ICarritosConfirma
{
    private readonly IRepositorioDeCarritos repositorio = p_repositorio;
    private readonly IRepositorioDePedidosVenta repositorioPedidos = p_repositorioPedidos;
    private readonly IRepositorioDeImpresiones repositorioImpresiones = p_repositorioImpresiones;
    private readonly IRepositorioDeUsuarios repositorioUsuarios = p_repositorioUsuarios;
    private readonly UsuarioDePeticion usuario = p_usuario;
    private readonly IServicioDeAjustes ajustes = p_ajustes;
    private readonly IControladorImpresion controladorImpresion = p_controladorImpresion;
    private readonly ProveedorDePlantillasDeEmailDeConfirmacionDePedido proveedorDePlantillas = p_proveedorDePlantillas;
    private readonly IUnidadDeTrabajo unidadDeTrabajo = p_unidadDeTrabajo;
    private readonly IEnvioDeEmailsDeConfirmacionDePedido envioDeEmails = p_envioDeEmails;
    private readonly OpcionesDeEmail opcionesDeEmail = opcionesDeEmail.Value;

    /// <summary>
    /// Returns the confirmed order mapped to the interface's Pedido record. Each helper hands its
    /// results to the next through out parameters.
    /// </summary>
    public ICarritosConfirma.Pedido Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, string p_Comentario, string p_Rsocdir_cod, string p_su_ref_ped)
    {
        // The request user's Id must equal the hash of the cart owner's id. Otherwise
        // NoPermitidoException is thrown before any settings or cart data is read.
        if (usuario.Id != p_id.Hash)
            throw new NoPermitidoException();

        ControlCarrito(p_empgrupo_cod, p_emp_cod);

        System.Diagnostics.Trace.WriteLine("Procesando carrito");

        // This is the only step whose failure stops the confirmation. Everything after it works on
        // an order that has already been created.
        this.ConfirmaCarrito(p_empgrupo_cod, p_emp_cod, p_id, p_Comentario, p_Rsocdir_cod, p_su_ref_ped, out var v_pedido, out var v_direccionEnvio);

        System.Diagnostics.Trace.WriteLine($"Pedido Generado {v_pedido.Ggpedtip_cod}/{v_pedido.N_pedido} Procesando impresión");

        // Also returns the user record that EnviaEmail needs for the template language, culture
        // and recipient, so printing must run before emailing.
        this.ImpresionPedido(p_empgrupo_cod, p_emp_cod, v_pedido, out var v_usuario, out var v_pdf);

        System.Diagnostics.Trace.WriteLine("Procesando Envio de Email");

        // Any failure inside is traced and swallowed, so this call returns normally even when no
        // email goes out.
        this.EnviaEmail(p_Comentario, v_pedido, v_direccionEnvio, v_usuario, v_pdf);

        // Runs only after confirmation, printing and email have all been attempted. It receives
        // the reloaded order and shipping address.
        this.PostEjecuta(p_empgrupo_cod, p_emp_cod, p_id, p_Comentario, v_pedido, v_direccionEnvio);

        // Portpag is mapped from its stored text: "DEBIDOS", "PAGADOS", "CARGADOS" and
        // "SIN-DETERMINAR" map to enum values. Any other text throws NotSupportedException after
        // the order has already been confirmed and the email attempted.
        return new(v_pedido.Ggpedtip_cod, v_pedido.Ggpedtip_des, v_pedido.N_pedido, v_pedido.Ggclipr_cod, v_pedido.Ggclipr_nom, v_pedido.Gvagente_cod, v_pedido.Gvagente_nom
            , v_pedido.F_ped, v_pedido.Ggestado_cod, v_pedido.Ggestado_des, v_pedido.Rsocial_cod, v_pedido.Rsocial_nom, v_pedido.Monedas_cod, v_pedido.Monedas_des, v_pedido.Ggmenvio_cod, v_pedido.Ggmenvio_des
            , v_pedido.Portpag switch { "DEBIDOS" => ICarritosConfirma.Pedido.PedidoPortPag.DEBIDOS, "PAGADOS" => ICarritosConfirma.Pedido.PedidoPortPag.PAGADOS,
                                        "CARGADOS" => ICarritosConfirma.Pedido.PedidoPortPag.CARGADOS, "SIN-DETERMINAR" => ICarritosConfirma.Pedido.PedidoPortPag.Sin_determinar,
                                        _ => throw new NotSupportedException()
                                      }
            , v_pedido.Atte, v_pedido.Importe_lineas, v_pedido.Importe_dto, v_pedido.Importe_impu, v_pedido.Importe_total, v_pedido.Hist_sn, v_pedido.Su_ref_ped,
             v_pedido.ClasifCli1, v_pedido.ClasifCli2, v_pedido.ClasifCli3, v_pedido.Comentario, v_pedido.Importe_rec, v_pedido.Monedas_iso);
    }

    /// <summary>
    /// Extension point that does nothing here. Overrides get the same company codes, user, comment,
    /// order and shipping address that Ejecuta used.
    /// </summary>
    protected virtual void PostEjecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, string p_comentario, IRepositorioDePedidosVenta.Pedido p_pedido, IRepositorioDePedidosVenta.Direccion p_direccionEnvio)
    {
    }

    /// <summary>
    /// Runs in a single unit of work. It confirms the cart and reloads the full order and its "ENV"
    /// address, and returns both as a tuple unpacked into the out parameters.
    /// </summary>
    private void ConfirmaCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, string p_comentario, string p_Rsocdir_cod, string p_su_ref_ped, out IRepositorioDePedidosVenta.Pedido p_pedido, out IRepositorioDePedidosVenta.Direccion p_direccionEnvio)
    {
        (p_pedido, p_direccionEnvio) = this.unidadDeTrabajo.Ejecuta(() =>
        {
            // Asks for page 1 with limit 1 only to learn whether the cart has any item. An empty
            // cart throws ParametrosIncorrectosException before anything is confirmed.
            if (!this.repositorio.DameListaItems(p_empgrupo_cod, p_emp_cod, p_id, limit: 1, page: 1).Any())
                throw new ParametrosIncorrectosException();
            // The returned value is used only for its order type and number, which key the two
            // reads below.
            var v_pedido = this.repositorio.ConfirmaCarrito(p_empgrupo_cod, p_emp_cod, p_id, p_comentario, p_Rsocdir_cod, p_su_ref_ped);
            return (this.repositorioPedidos.DameFichaPedido(p_empgrupo_cod, p_emp_cod, v_pedido.Ggpedtip_cod, v_pedido.N_pedido),
                    this.repositorioPedidos.DameFichaDeDireccion(p_empgrupo_cod, p_emp_cod, v_pedido.Ggpedtip_cod, v_pedido.N_pedido, "ENV"));
        }
        );
    }

    /// <summary>
    /// Loads the template and the user in one unit of work. p_pdf is null unless a template name
    /// exists and printing succeeds.
    /// </summary>
    private void ImpresionPedido(string p_empgrupo_cod, string p_emp_cod, IRepositorioDePedidosVenta.Pedido p_pedido, out IRepositorioDeUsuarios.Usuario p_usuario, out PdfEnMemoria p_pdf)
    {
        var v_ajustes = ajustes.Documentos(p_empgrupo_cod, p_emp_cod);
        System.Diagnostics.Trace.WriteLine("Leyendo opciones Carrito");

        // The company's download option for orders is used both to choose the report template and
        // to drive the print call.
        var v_opcion = v_ajustes.DescargaDocumentos.Pedido;

        System.Diagnostics.Trace.WriteLine($"Pedido Opción Impresion {v_opcion} email del usurio: {this.usuario?.Email ?? (Email)"**SIN EMAIL**"}  {(this.repositorioImpresiones is null ? "**SIN REPOSITORIO DE IMPRESION**" : "")}");

        // The template is looked up by the "PEDIDOS" document kind, the order type and the option.
        // The user is looked up by the request user's email text.
        var (v_plantilla, v_usuario) = this.unidadDeTrabajo.Ejecuta(() => (
            this.repositorioImpresiones.DameInforme(p_empgrupo_cod, p_emp_cod, "PEDIDOS", p_pedido.Ggpedtip_cod, v_opcion),
            this.repositorioUsuarios.DameUsuario(this.usuario.Email.ToString()!)));

        p_usuario = v_usuario;

        System.Diagnostics.Trace.WriteLine("Pedido plantilla a imprimir -> " + v_plantilla.PlantillaInforme + " <- ");

        // Starts as null so that an empty template name or a print failure both leave the email
        // without an attachment.
        p_pdf = null;
        if (!string.IsNullOrEmpty(v_plantilla.PlantillaInforme))
        {
            try
            {

                // Prints the order as a sales document ("V") of this type and number to an
                // in-memory PDF destination.
                p_pdf = UtilidadesImpresion.ImprimePedido<PdfEnMemoria>(this.controladorImpresion, v_opcion, v_plantilla.PlantillaInforme, p_empgrupo_cod, p_emp_cod, "V", p_pedido.Ggpedtip_cod, p_pedido.N_pedido, DestinosImpresion.Pdf());
            }
            catch (Exception v_excepcion)
            {
                // Print errors are only traced, so confirmation and email continue without a PDF.
                System.Diagnostics.Trace.WriteLine("ImpresionPedido => Pedido NO IMPRESO, ERROR [" + v_excepcion.GetType().Name + "] " + v_excepcion.Message);
            }
        }
    }

    /// <summary>
    /// Each of the three stages has its own try/catch. A failure while getting templates or
    /// interpolating returns without sending, and a send failure is only traced.
    /// </summary>
    private void EnviaEmail(string p_comentario, IRepositorioDePedidosVenta.Pedido p_pedido, IRepositorioDePedidosVenta.Direccion p_direccionEnvio, IRepositorioDeUsuarios.Usuario p_usuario, PdfEnMemoria p_pdf)
    {
        // Subject and body start empty and are replaced by the templates chosen by the user's
        // culture and language code.
        var (asunto, cuerpo) = ("", "");
        try
        {
            (asunto, cuerpo) = this.proveedorDePlantillas.DamePlantillas(new { p_usuario.Culture_info, p_usuario.Idiomas_cod });
        }
        catch (Exception v_excepcion)
        {
            System.Diagnostics.Trace.WriteLine($"EnviaEmail => Se ha producido un error al buscar las plantillas [{v_excepcion.GetType().Name}] {v_excepcion.Message} ");
            return;
        }

        // The user's culture formats dates and amounts. For example, with "es-ES", an
        // Importe_total of 1234.5 formatted with "N" becomes "1.234,50". F_ped is formatted twice:
        // "d" gives the short date and "D" the long date.
        var v_cultura = CultureInfo.CreateSpecificCulture(p_usuario.Culture_info);

        // The property names of this anonymous object are the placeholder names that the subject
        // and body templates can use.
        var v_datosInterpolacion = new
        {
            usuario_nom = p_usuario.Nombre,
            usuario_email = p_usuario.Email,
            cli_cod = p_pedido.Ggclipr_cod,
            cli_nom = p_pedido.Ggclipr_nom,
            ped_tip = p_pedido.Ggpedtip_cod,
            ped_num = p_pedido.N_pedido,
            ped_fecha = p_pedido.F_ped.ToString("d", v_cultura),
            ped_fechalarga = p_pedido.F_ped.ToString("D", v_cultura),
            ped_refcli = p_pedido.Su_ref_ped,
            ped_comentarios = p_comentario,
            enve_cod = p_pedido.Ggmenvio_cod,
            enve_nom = p_pedido.Ggmenvio_des,
            ped_totalpedido = p_pedido.Importe_total.ToString("N", v_cultura),
            mon_cod = p_pedido.Monedas_cod,
            mon_nom = p_pedido.Monedas_des,
            ped_atencion = p_pedido.Atte,
            dir_rso = p_direccionEnvio.Rsocdir_nom,
            dir_dir = p_direccionEnvio.Dir,
            dir_pob = p_direccionEnvio.Poblac_nom,
            dir_cp = p_direccionEnvio.Cod_postal,
            dir_pro = p_direccionEnvio.Provi_nom,
            dir_pai = p_direccionEnvio.Paises_nom,
            dir_tel = p_direccionEnvio.Telefono,
            dir_email = p_direccionEnvio.Email,
            url_base = this.opcionesDeEmail.UrlBase
        };

        // Fills both subject and body from the same data. An error here stops the send.
        try
        {
            (asunto, cuerpo) = Interpola.Interpola(v_datosInterpolacion, asunto, cuerpo);
        }
        catch (Exception v_excepcion)
        {
            System.Diagnostics.Trace.WriteLine($"EnviaEmail => Realizando la Interpolación [{v_excepcion.GetType().Name}] {v_excepcion.Message} ");
            return;
        }

        System.Diagnostics.Trace.WriteLine($"EnviaEmail => Enviamos email {p_usuario.Email}, Asunto: {asunto} ");

        try
        {
            // Sends to the user's own email. The reference is the order type and number joined by
            // a hyphen, so type "PV" and number 15 give "PV-15". p_pdf may be null.
            this.envioDeEmails.Envia((Email)p_usuario.Email, asunto, cuerpo, $"{p_pedido.Ggpedtip_cod}-{p_pedido.N_pedido}", p_pdf);
        }
        catch (Exception v_excepcion)
        {
            System.Diagnostics.Trace.WriteLine($"EnviaEmail => Error en el envío [{v_excepcion.GetType().Name}] {v_excepcion.Message} ");
        }
    }

    /// <summary>
    /// Uses its own unit of work and runs before the cart is confirmed. An empty or null cart offer
    /// type throws NoDisponibleException with the resource's not-configured message.
    /// </summary>
    private void ControlCarrito(string p_empgrupo_cod, string p_emp_cod)
    {
        this.unidadDeTrabajo.Ejecuta(() =>
         {
             if (Extensiones.IsNullOrEmpty(this.ajustes.Documentos(p_empgrupo_cod, p_emp_cod).Carrito.TipoOferta))
                 throw new NoDisponibleException(Recursos.CasosDeUso.Carritos.CarritosConfirma.SinConfigurar);
         }
        );
    }
}
