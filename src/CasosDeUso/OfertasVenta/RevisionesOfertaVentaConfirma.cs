/*
 * Confirms a sales offer revision, turning it into an order, and then prints that order and emails
 * it. Ejecuta does the verification, the confirmation and every read needed for mailing (order
 * record, delivery address, recipient users) inside one unit-of-work callback. Printing, emailing
 * and the PostEjecuta hook run after that call returns. ImpresionPedido yields an in-memory PDF or
 * null, and EnviaEmail is called once per recipient with that same PDF. Errors in printing and in
 * each email step are caught and only traced, while verification failures throw before
 * ConfirmaOferta is ever called.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Impresion;
using Dalrazo.Impresion.Documentos;
using Dalrazo.Modelos;
using Dalrazo.Utilidades;
using System.Diagnostics;
using System.Globalization;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta
{
    [CasoDeUso(typeof(IRevisionesOfertaVentaConfirma), ServiceLifetime.Scoped)]
    public class RevisionesOfertaVentaConfirma
        : Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaConfirma
    {
        /// <summary>
        /// All collaborators are stored as given; only the email options are unwrapped, reading
        /// IOptions.Value once here for every later send.
        /// </summary>
        public RevisionesOfertaVentaConfirma(IUnidadDeTrabajo p_unidadDeTrabajo
            , IRepositorioDeOfertasVenta p_repositorio
            , IRepositorioDePedidosVenta p_repositorioPedido
            , IRepositorioDeImpresiones p_repositorioImpresiones
            , IControladorImpresion p_controladorImpresion
            , IServicioDeAjustes p_ajustes
            , UsuarioDePeticion p_usuario
            , IRepositorioDeUsuarios p_repositorioUsuarios
            , ProveedorDePlantillasDeEmailDeConfirmacionDePedido p_proveedorDePlantillas
            , IEnvioDeEmailsDeConfirmacionDePedido p_envioDeEmails
            , IOptions<OpcionesDeEmail> opcionesDeEmail)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
            repositorioPedido = p_repositorioPedido;
            repositorioImpresiones = p_repositorioImpresiones;
            controladorImpresion = p_controladorImpresion;
            ajustes = p_ajustes;
            usuario = p_usuario;
            repositorioUsuarios = p_repositorioUsuarios;
            proveedorDePlantillas = p_proveedorDePlantillas;
            envioDeEmails = p_envioDeEmails;
            this.opcionesDeEmail = opcionesDeEmail.Value;
        }

       
        /// <summary>
        /// The order of steps matters: the tuple returned by the unit of work feeds the order, its
        /// delivery address and the recipient list to printing, mailing, PostEjecuta and the
        /// returned Pedido. The recipients are resolved inside the callback from the newly created
        /// order's client.
        /// </summary>
        public IRevisionesOfertaVentaConfirma.Pedido Ejecuta(string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggofetip_cod,
            int p_n_ofe,
            int p_n_revision,
            string p_Comentario,
            string p_Rsocdir_cod,
            string p_su_ref_ped)
        {
            // Preparamos la lista de usuarios registrados del cliente destino para enviar después el correo de confirmación de pedido
            (IRepositorioDePedidosVenta.Pedido v_pedido, IRepositorioDePedidosVenta.Direccion v_dirEnv, IEnumerable<IRepositorioDeUsuarios.Usuario> v_usuarios) 
                = unidadDeTrabajo.Ejecuta(() =>
            {

                // Passes Permite.Borrar as the permission to check; only an Ok result leads to
                // confirmation, and every other result ends in a throw.
                var verificacion = repositorio.VerificaUltimaRevision(
                    p_empgrupo_cod: p_empgrupo_cod
                    , p_emp_cod: p_emp_cod
                    , p_ggofetip_cod: p_ggofetip_cod
                    , p_n_ofe: p_n_ofe
                    , p_n_revision: p_n_revision
                    , p_permite: IRepositorioDeOfertasVenta.Permite.Borrar);
                // As in the switch pattern used for deletion, each failing case only assigns exc,
                // and the throw after the switch raises it from inside the callback.
                Exception exc;
                switch (verificacion)
                {
                    case IRepositorioDeOfertasVenta.VerificacionOferta.NoExisteRevision:
                        exc = new NoExisteException(
                             string.Format(
                                 Recursos.CasosDeUso.OfertasVenta.RevisionesOfertaVentaConfirma.NoExiste
                                , p_n_revision
                                , p_n_ofe)
                            ); break;
                    case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                        // ConfirmaOferta receives the chosen address code, the comment and the
                        // customer reference. Its result identifies the new order, and that
                        // order's type code and number key both reads below.
                        var v_pedido = repositorio.ConfirmaOferta(
                            p_empgrupo_cod: p_empgrupo_cod
                            , p_emp_cod: p_emp_cod
                            , p_ggofetip_cod: p_ggofetip_cod
                            , p_n_ofe: p_n_ofe
                            , p_n_revision: p_n_revision
                            , p_Rsocdir_cod: p_Rsocdir_cod
                            , p_comentario: p_Comentario
                            , p_su_ref_ped: p_su_ref_ped
                            );

                        // Obtenemos los datos del pedido generado
                        Trace.WriteLine("Recopilando info para realizar el envío del email.");
                        IRepositorioDePedidosVenta.Pedido v_datos_pedido = repositorioPedido.DameFichaPedido(p_empgrupo_cod, p_emp_cod, v_pedido.Ggpedtip_cod, v_pedido.N_pedido);
                        // The delivery address is read for the same order key with the fixed
                        // argument "ENV".
                        IRepositorioDePedidosVenta.Direccion v_datos_direccion = repositorioPedido.DameFichaDeDireccion(p_empgrupo_cod, p_emp_cod, v_pedido.Ggpedtip_cod, v_pedido.N_pedido, "ENV");

                        // Obtenemos los datos de los usuarios para el envio de email
                        IEnumerable<IRepositorioDeUsuarios.Usuario> v_usuarios;
                        
                        // Si la operacion la ha hecho un administrador, tenemos que obtener todos los usuarios del cliente destino 
                        // para poder enviarles el correo electrónico de confirmación del pedido
                       if (usuario.Perfil == "A")
                        {
                            // The recipients are every user returned for the order's client code
                            // with the argument "C", which may be an empty list.
                            v_usuarios = repositorioUsuarios.DameListaUsuariosXCliente("C", v_datos_pedido.Ggclipr_cod);
                       }
                        else
                        {
                            // Si han realizado la oferta un usuario de tipo cliente o agente, solo obtenemos los datos del usuario registrado
                            IRepositorioDeUsuarios.Usuario v_ficha_usuario = repositorioUsuarios.DameUsuario(usuario.Email);
                            // This list has one entry, or none if the user lookup returns
                            // nothing for the email.
                            v_usuarios = v_ficha_usuario == null ? Array.Empty<IRepositorioDeUsuarios.Usuario>() : new[] { v_ficha_usuario };
                        }

                        // Deconstructed above into v_pedido, v_dirEnv and v_usuarios; this is the
                        // only exit from the callback without an exception.
                        return (v_datos_pedido, v_datos_direccion, v_usuarios);
                    case IRepositorioDeOfertasVenta.VerificacionOferta.NoPermitido:
                        exc = new NoPermitidoException(
                             string.Format(
                                 Recursos.CasosDeUso.OfertasVenta.RevisionesOfertaVentaConfirma.NoPermitido
                                , p_n_ofe
                                , p_n_revision)
                            ); break;
                    default:
                        // Any verification value not handled above ends in NotSupportedException.
                        exc = new NotSupportedException();
                        break;
                }
                throw exc;
            });

            // Runs only after the unit-of-work call has returned, so printing and mailing work on
            // the confirmed order.
            Trace.WriteLine($"Pedido Generado {v_pedido.Ggpedtip_cod}/{v_pedido.N_pedido} Procesando impresión");
            // The PDF is produced once and shared by every email; it is null when no template name
            // is configured or printing failed.
            ImpresionPedido(p_empgrupo_cod, p_emp_cod, v_pedido, out Dalrazo.Impresion.PdfEnMemoria v_pdf);

            // Enviamos el correo a cada uno de los usuarios registrados del cliente destino
           foreach (var v_usu_mail in v_usuarios)
            {
                Trace.WriteLine("Procesando Envio de Email para " + v_usu_mail.Email.ToString());
                 // EnviaEmail catches its own failures, so a failed template lookup, interpolation
                 // or send for one user does not stop the loop for the others.
                 EnviaEmail(p_Comentario, v_pedido, v_dirEnv, v_usu_mail, v_pdf);
            }

            // Runs even when the recipient list was empty and no email went out. An exception from
            // an override reaches the caller after the order has already been confirmed, printed
            // and mailed.
            PostEjecuta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, v_pedido, v_dirEnv, p_Comentario);

            // Portpag strings map one to one onto PedidoPortPag, with "SIN-DETERMINAR" becoming
            // SINDETERMINAR. Any other value throws NotSupportedException here, after
            // confirmation, printing, emails and PostEjecuta have all run.
            return new IRevisionesOfertaVentaConfirma.Pedido(v_pedido.Ggpedtip_cod
                , v_pedido.Ggpedtip_des
                , v_pedido.N_pedido
                , v_pedido.Ggclipr_cod
                , v_pedido.Ggclipr_nom
                , v_pedido.Gvagente_cod
                , v_pedido.Gvagente_nom
                , v_pedido.F_ped
                , v_pedido.Ggestado_cod
                , v_pedido.Ggestado_des
                , v_pedido.Rsocial_cod
                , v_pedido.Rsocial_nom
                , v_pedido.Monedas_cod
                , v_pedido.Monedas_des
                , v_pedido.Ggmenvio_cod
                , v_pedido.Ggmenvio_des
                , v_pedido.Portpag == "DEBIDOS" ? IRevisionesOfertaVentaConfirma.Pedido.PedidoPortPag.DEBIDOS
                    : v_pedido.Portpag == "PAGADOS" ? IRevisionesOfertaVentaConfirma.Pedido.PedidoPortPag.PAGADOS
                    : v_pedido.Portpag == "CARGADOS" ? IRevisionesOfertaVentaConfirma.Pedido.PedidoPortPag.CARGADOS
                    : v_pedido.Portpag == "SIN-DETERMINAR" ? IRevisionesOfertaVentaConfirma.Pedido.PedidoPortPag.SINDETERMINAR
                    : throw new NotSupportedException()
                , v_pedido.Atte
                , v_pedido.Importe_lineas
                , v_pedido.Importe_dto
                , v_pedido.Importe_impu
                , v_pedido.Importe_total
                , v_pedido.Hist_sn
                , v_pedido.Su_ref_ped
                , v_pedido.ClasifCli1 
                , v_pedido.ClasifCli2
                , v_pedido.ClasifCli3
                , v_pedido.Comentario
                , v_pedido.Importe_rec
                , v_pedido.Monedas_iso);
        }
        /// <summary>
        /// This is an empty extension point that subclasses can override. It receives the original
        /// offer keys plus the confirmed order, its delivery address and the comment, and is called
        /// outside the unit-of-work call used for the confirmation.
        /// </summary>
        protected virtual void PostEjecuta(string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggofetip_cod,
            int p_n_ofe,
            int p_n_revision,
            IRepositorioDePedidosVenta.Pedido p_pedido,
            IRepositorioDePedidosVenta.Direccion p_dirEnv,
            string p_comentario)
        {

        }


     

        #region Métodos Privados
        /// <summary>
        /// ImpresionPedido
        /// </summary>
        private void ImpresionPedido(string p_empgrupo_cod, string p_emp_cod, IRepositorioDePedidosVenta.Pedido p_pedido, out Dalrazo.Impresion.PdfEnMemoria p_pdf)
        {
            IServicioDeAjustes.AjustesDocumentos ajDoc = ajustes.Documentos(p_empgrupo_cod, p_emp_cod);

            Trace.WriteLine("Leyendo la opción de impresión para el nuevo pedido. Ojo cogerá la de descarga de documentos.");
            // The print option is taken from the company's download settings for orders and is
            // used both to find the template and to print.
            String v_opcion = ajDoc.DescargaDocumentos.Pedido;

            Trace.WriteLine("Pedido Opción Impresión " + v_opcion + " " + (repositorioImpresiones == null ? "**SIN REPOSITORIO DE IMPRESION**" : ""));

            // The template lookup runs in its own unit-of-work call, separate from the
            // confirmation, keyed by report "PEDIDOS", the order type and the print option.
            IRepositorioDeImpresiones.Plantilla v_informe = unidadDeTrabajo.Ejecuta(() =>
            {
                return repositorioImpresiones.DameInforme(
                 p_empgrupo_cod: p_empgrupo_cod
                 , p_emp_cod: p_emp_cod
                 , p_informe: "PEDIDOS"
                 , p_ggpedtip_cod: p_pedido.Ggpedtip_cod
                 , p_opcion: v_opcion);
            });
            Trace.WriteLine("Pedido plantilla a imprimir -> " + v_informe.PlantillaInforme + " <- ");

            // As an out parameter it must be assigned on every path; null remains when the
            // template name is null or empty, or when printing throws.
            p_pdf = null;
            if (!string.IsNullOrEmpty(v_informe.PlantillaInforme))
            {
                try
                {
                    // Prints the order identified by "V", its type and its number through the
                    // print controller into an in-memory PDF destination.
                    p_pdf = UtilidadesImpresion.ImprimePedido<Dalrazo.Impresion.PdfEnMemoria>(controladorImpresion
                        , v_opcion
                        , v_informe.PlantillaInforme
                        , p_empgrupo_cod
                        , p_emp_cod
                        , "V", p_pedido.Ggpedtip_cod, p_pedido.N_pedido
                        , DestinosImpresion.Pdf());
                }
                catch (Exception ex)
                {
                    // Printing errors are only traced; Ejecuta carries on and mails with a null
                    // PDF.
                    Trace.WriteLine("ImpresionPedido => Pedido NO IMPRESO, ERROR [" + ex.GetType().Name + "] " + ex.Message);
                }
            }
        }

        #endregion


        #region Métodos Privados

        /// <summary>
        /// EnviaEmail
        /// </summary>
        /// <param name="p_comentario">Comentario</param>
        /// <param name="p_pedido">Pedido</param>
        /// <param name="p_direccionEnvio">Dirección de Envío</param>
        /// <param name="p_usuario">Usuario</param>
        /// <param name="p_pdf">Pdf</param>
        private void EnviaEmail(string p_comentario, IRepositorioDePedidosVenta.Pedido p_pedido, IRepositorioDePedidosVenta.Direccion p_direccionEnvio, IRepositorioDeUsuarios.Usuario p_usuario, PdfEnMemoria p_pdf)
        {
            // Buscamos los textos de las plantillas de emails según si el usuario es de cliente o agente
            string v_asunto;
            string v_cuerpo;

            // Templates are picked by the recipient's Culture_info and Idiomas_cod; any failure is
            // traced and only this recipient is skipped.
            try
            {
                (v_asunto, v_cuerpo) = proveedorDePlantillas.DamePlantillas(new { IdiomaCobol = p_usuario.Culture_info, IdiomaPlantilla = p_usuario.Idiomas_cod });

            }
            catch (Exception ex)
            {
                Trace.WriteLine($"EnviaEmail (desde ofertas) => Se ha producido un error al buscar las plantillas [{ex.GetType().Name}] {ex.Message} ");
                return;
            }

            // The recipient's culture formats dates and the total: F_ped uses the short ("d") and
            // long ("D") date patterns, and with "en-US" an Importe_total of 1234.5 becomes
            // "1,234.50" under "N".
            CultureInfo v_cultureInfo = CultureInfo.CreateSpecificCulture(p_usuario.Culture_info);

            // Damos de alta los datos necesarios para crear los emails
            var v_informacion_email = new
            {
                Nombre_usuario = p_usuario.Nombre
                ,
                Email_usuario = p_usuario.Email
                ,
                Codigo_cliente = p_pedido.Ggclipr_cod
                ,
                Nombre_cliente = p_pedido.Ggclipr_nom  
                ,
                Tipo_Pedido = p_pedido.Ggpedtip_cod
                ,
                Numero_Pedido = p_pedido.N_pedido 
                ,
                Fecha_Pedido = p_pedido.F_ped.ToString("d", v_cultureInfo)
                ,
                Fecha_Pedido_Completa = p_pedido.F_ped.ToString("D", v_cultureInfo)
                ,
                Comentario_Pedido = p_comentario
                ,
                Cod_Portes = p_pedido.Ggmenvio_cod 
                ,
                Portes = p_pedido.Ggmenvio_des
                ,
                Total_pedido = p_pedido.Importe_total.ToString("N", v_cultureInfo)
                ,
                Cod_Moneda = p_pedido.Monedas_cod
                ,
                Divisa = p_pedido.Monedas_des 
                ,
                Atencion_a = p_pedido.Atte
                ,
                Nombre = p_direccionEnvio.Rsocdir_nom
                ,
                Direccion = p_direccionEnvio.Dir
                ,
                Poblacion = p_direccionEnvio.Poblac_nom 
                ,
                Cod_Postal = p_direccionEnvio.Cod_postal 
                ,
                Provincia = p_direccionEnvio.Provi_nom
                ,
                Pais = p_direccionEnvio.Paises_nom
                ,
                Telefono = p_direccionEnvio.Telefono 
                ,
                Email_cliente = p_direccionEnvio.Email
                ,
                Url_imagen_zenlanex_mail = opcionesDeEmail.UrlBase
            };

            // Interpola receives the anonymous object built above together with the subject and
            // body templates, and returns the subject and body that are sent. A failure is traced
            // and this recipient gets no email.
            try
            {
                // Interpolamos los tags y obtenemos el mail para el usuario actual
                (v_asunto, v_cuerpo) = InterpolacionDeCadenas.Interpola(v_informacion_email, v_asunto, v_cuerpo);
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"EnviaEmail => Realizando la Interpolación [{ex.GetType().Name}] {ex.Message} ");
                return;
            }

            // Enviamos el mail
            Trace.WriteLine($"EnviaEmail => Enviamos email {v_informacion_email.Email_usuario.ToString()}, Asunto: {v_asunto} ");

            try
            {
                // Email_usuario is converted explicitly to Email. The fourth argument joins order
                // type and number, so type "A1" and number 57 give "A1-57". p_pdf may be null
                // here.
                envioDeEmails.Envia((Email)v_informacion_email.Email_usuario, v_asunto, v_cuerpo, $"{p_pedido.Ggpedtip_cod}-{p_pedido.N_pedido}", p_pdf);
            } catch (Exception ex)
            {
                // Send errors are traced and swallowed, so they never reach Ejecuta or the other
                // recipients.
                Trace.WriteLine($"EnviaEmail => Error en el envío [{ex.GetType().Name}] {ex.Message} ");
                return;
            }           
        }
        #endregion

        private readonly IRepositorioDeOfertasVenta repositorio;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDePedidosVenta repositorioPedido;
        private readonly IRepositorioDeImpresiones repositorioImpresiones;
        private readonly IControladorImpresion controladorImpresion;
        private readonly IServicioDeAjustes ajustes;
        /// <summary>
        /// usuario is the requesting user; its Perfil and Email decide who receives the
        /// confirmation emails.
        /// </summary>
        private readonly UsuarioDePeticion usuario;
        private readonly IRepositorioDeUsuarios repositorioUsuarios;
        private readonly ProveedorDePlantillasDeEmailDeConfirmacionDePedido proveedorDePlantillas;
        private readonly IEnvioDeEmailsDeConfirmacionDePedido envioDeEmails;
        /// <summary>
        /// Holds the options value read in the constructor; only UrlBase is used, as one of the
        /// email fields.
        /// </summary>
        private readonly OpcionesDeEmail opcionesDeEmail;
    }
}
