/*
 * Produces a sales order as PDF bytes. Inside the unit of work the order is checked against the
 * Ficha permission. The company's document settings then supply the report name for orders, and
 * the print repository returns that report's template for the order type. Missing orders, a null
 * report name and refused orders throw. After the unit of work, the template is rendered through
 * the print controller to a PDF destination, and the resulting stream is copied into a byte array.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Impresion;
using Dalrazo.Impresion.Documentos;
using System;
using System.Diagnostics;
using System.IO;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

[CasoDeUso(typeof(IPedidosVentaImprime),ServiceLifetime.Scoped)]
public class PedidosVentaImprime: IPedidosVentaImprime
{
    private readonly IRepositorioDeImpresiones repositorioDeImpresiones;

    private readonly IControladorImpresion controladorImpresion;

    private readonly IServicioDeAjustes ajustes;

    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    private readonly IRepositorioDePedidosVenta repositorio;

    public PedidosVentaImprime(IRepositorioDeImpresiones p_repositorioDeImpresiones
                              , IControladorImpresion p_controladorImpresion, IServicioDeAjustes p_ajustes
                              , IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta p_repositorio)
    {
        repositorioDeImpresiones = p_repositorioDeImpresiones;
        controladorImpresion = p_controladorImpresion;
        ajustes = p_ajustes;
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    /// <summary>
    /// Returns null only when the configured report name is an empty string, because an empty name
    /// passes the null check inside the unit of work.
    /// </summary>
    public byte[]? EjecutaStream(string p_empgrupo_cod, string p_emp_cod,
        string p_ggpedtip_cod, int p_n_pedido)
    {
        var datos = unidadDeTrabajo.Ejecuta(() =>
        {
            var verificacionPedido = repositorio.Verificapedido(p_empgrupo_cod,p_emp_cod,p_ggpedtip_cod,p_n_pedido,IRepositorioDePedidosVenta.Permite.Ficha);

            switch (verificacionPedido)
            {
                case IRepositorioDePedidosVenta.VerificacionPedido.NoExiste:
                    throw new NoExisteException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaImprime.NoExiste,p_n_pedido));
                case IRepositorioDePedidosVenta.VerificacionPedido.EsValido:

                    // Settings are read per company group and company, so each company can point
                    // to its own order report.
                    var datosAjustes = ajustes.Documentos(p_empgrupo_cod, p_emp_cod);
                    Trace.WriteLine($"Leyendo opciones Descarga documentos.");
                    var nombreInforme =datosAjustes.DescargaDocumentos.Pedido;
                    if(nombreInforme is null)
                    {
                        throw new NoExisteException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaImprime.PlantillaNoExiste,p_n_pedido));
                    }

                    // The template lookup uses the fixed section "PEDIDOS" together with the order
                    // type and the report name from settings.
                    var plantillaDocumentoPlantilla=repositorioDeImpresiones.DameInforme(p_empgrupo_cod, p_emp_cod,"PEDIDOS",
                                                                                              p_ggpedtip_cod, nombreInforme);

                    // The tuple carries the report name out of the unit of work together with the
                    // template, and the two are read back as Item1 and Item2 below.
                    return (plantillaDocumentoPlantilla,nombreInforme);

                case IRepositorioDePedidosVenta.VerificacionPedido.NoPermitida:
                    throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaImprime.NoPermitido,p_n_pedido));

                default:
                    throw new NotSupportedException();
            }

        });

        var plantilla = datos.Item1;
        var nombreInforme0 = datos.Item2;

        PdfEnMemoria? pdfEnMemoria = null;
        byte[] bufferPdf;

        if (string.IsNullOrEmpty(nombreInforme0)==false)
        {

            // Rendering runs after the unit-of-work call has returned. It uses the template's
            // PlantillaInforme, the order keys, the literal "V" and a PDF destination.
            pdfEnMemoria = UtilidadesImpresion.ImprimePedido(controladorImpresion, nombreInforme0,
                                                                 plantilla.PlantillaInforme, p_empgrupo_cod, p_emp_cod,
                                                                 "V", p_ggpedtip_cod, p_n_pedido,
                                                                 DestinosImpresion.Pdf());

            using (var memoryStream = new MemoryStream())
            {
                // The PDF stream is copied in full into a MemoryStream, and ToArray then returns
                // only the bytes that were written, as an array separate from that stream.
                pdfEnMemoria.Stream()
                            .CopyTo(memoryStream);

                bufferPdf = memoryStream.ToArray();
            }
        }
        else
        {
            return null;
        }
        return bufferPdf;

    }
}
