/*
 * Produces the PDF of one sales invoice as a byte array. Inside the unit of work it checks that
 * the invoice exists and may be viewed, reads the company's document settings for the invoice
 * print option, and fetches the matching "FACTURAS" report template. The template and the option
 * leave that call together as a tuple. Outside it, UtilidadesImpresion renders the invoice into an
 * in-memory PDF through the print controller, and the stream is copied into an array. When the
 * option is an empty string the method returns null instead of a document.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Impresion;
using Dalrazo.Impresion.Documentos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.FacturasVenta;

[CasoDeUso(typeof(IFacturaVentaImprime), ServiceLifetime.Scoped)]
public class FacturaVentaImprime : IFacturaVentaImprime
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeFacturasVenta repositorio;
    private readonly IRepositorioDeImpresiones repositorioDeImpresiones;
    private readonly IServicioDeAjustes ajustes;
    private readonly IControladorImpresion controladorImpresion;

    public FacturaVentaImprime(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFacturasVenta p_repositorio, IRepositorioDeImpresiones p_repositorioDeImpresiones, IServicioDeAjustes p_ajustes, IControladorImpresion p_controladorImpresion)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        repositorioDeImpresiones = p_repositorioDeImpresiones;
        ajustes = p_ajustes;
        controladorImpresion = p_controladorImpresion;
    }

    /// <inheritdoc/>
    public byte[] EjecutaStream(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura)
    {
        // Obtiene los datos del informe y presenta el contenido como array de byte
        var (plantilla, opcion) = unidadDeTrabajo.Ejecuta(() =>
        {
            var resultado = repositorio.VerificaFactura(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, IRepositorioDeFacturasVenta.Permite.Ver);

            switch (resultado)
            {
                case IRepositorioDeFacturasVenta.VerificacionFactura.NoExiste:
                    throw new NoExisteException(string.Format(Recursos.CasosDeUso.FacturasVenta.FacturaVentaImprime.NoExiste, p_n_factura));
                case IRepositorioDeFacturasVenta.VerificacionFactura.Existe:
                    // Settings are read only in the Existe branch, after the permission check has
                    // passed.
                    var ajustesDocumentos = ajustes.Documentos(p_empgrupo_cod, p_emp_cod);
                    Trace.WriteLine("Leyendo opciones Imprsión Albaranes");
                    var opcionFactura = ajustesDocumentos.DescargaDocumentos.Factura;
                    // A missing Factura option throws NoExisteException with the template-missing
                    // message rather than letting the method return null.
                    if (opcionFactura == null)
                    {
                        throw new NoExisteException(string.Format(Recursos.CasosDeUso.FacturasVenta.FacturaVentaImprime.PlantillaNoExiste, p_n_factura));
                    }
                    // The option is returned alongside the report because it is needed again
                    // outside the unit of work to drive the rendering.
                    return (repositorioDeImpresiones.DameInforme(p_empgrupo_cod, p_emp_cod, "FACTURAS", p_factutipo_cod, opcionFactura), opcionFactura);
                case IRepositorioDeFacturasVenta.VerificacionFactura.NoPermitido:
                    throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.FacturasVenta.FacturaVentaImprime.NoPermitido, p_n_factura));
                default:
                    throw new NotSupportedException();
            }
        });

        // Imprime el documento en stream
        PdfEnMemoria documento = null;

        byte[] retorno;

        // opcion cannot be null here, since null already threw inside the unit of work, so this
        // test only separates an empty string, which yields a null result and no exception.
        if (!String.IsNullOrEmpty(opcion))
        {
            // Rendering runs after the unit of work has finished, using the template read inside
            // it. The type argument PdfEnMemoria pairs with the Pdf destination, and tipo and
            // id_Fichero are the same fixed values on every call.
            documento = UtilidadesImpresion.ImprimeFactura<PdfEnMemoria>(
                controladorImpresion: controladorImpresion,
                opcionSelec: opcion,
                plantillaInforme: plantilla.PlantillaInforme,
                empgrupo_cod: p_empgrupo_cod,
                emp_cod: p_emp_cod,
                tipo: "V",
                factuTipo_cod: p_factutipo_cod,
                n_factura: p_n_factura,
                id_Fichero: false,
                destino: DestinosImpresion.Pdf());

            // The document's stream is copied into a MemoryStream so the bytes can be returned as
            // one array; the using declaration disposes it when the if block ends.
            using var miMemoria = new System.IO.MemoryStream();

            documento.Stream().CopyTo(miMemoria);

            retorno = miMemoria.ToArray();
         }
         else
         {
            return null;
        }

        return retorno;
    }
}
