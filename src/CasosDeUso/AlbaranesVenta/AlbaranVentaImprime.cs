/*
 * Produces a sales delivery note as PDF bytes. Inside one unit of work it first checks that the
 * note exists and may be read. It then takes the company's report code for delivery notes from the
 * document settings and loads the matching template from the print repository. After the unit of
 * work returns, it passes the template and code to UtilidadesImpresion.ImprimeAlbaran with a PDF
 * destination and copies the resulting stream into an array. Failed checks become
 * NoExisteException or NoPermitidoException, with messages from the statically imported resource
 * class.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Impresion;
using Dalrazo.Impresion.Documentos;

using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.AlbaranesVenta.AlbaranVentaImprime;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesVenta;

/// <summary>
/// Registered as the scoped implementation of IAlbaranVentaImprime, so the container creates one
/// instance per dependency-injection scope.
/// </summary>
[CasoDeUso(typeof(IAlbaranVentaImprime), ServiceLifetime.Scoped)]
public class AlbaranVentaImprime : IAlbaranVentaImprime
{
    private readonly IRepositorioDeImpresiones repositorioDeImpresiones;

    private readonly IControladorImpresion controladorImpresion;

    private readonly IServicioDeAjustes ajustes;

    private readonly IRepositorioDeAlbaranesVenta repositorio;

    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    public AlbaranVentaImprime
    (
        IRepositorioDeImpresiones p_repositorioDeImpresiones, 
        IControladorImpresion p_controladorImpresion, 
        IServicioDeAjustes p_ajustes,
        IRepositorioDeAlbaranesVenta p_repositorio,
        IUnidadDeTrabajo p_unidadDeTrabajo
    )
    {
        repositorioDeImpresiones = p_repositorioDeImpresiones;
        controladorImpresion = p_controladorImpresion;
        ajustes = p_ajustes;
        repositorio = p_repositorio;
        unidadDeTrabajo = p_unidadDeTrabajo;
    }

    /// <summary>
    /// The note is identified by group, company, note type and number. Only the database reads run
    /// inside unidadDeTrabajo.Ejecuta; rendering happens after it returns, using only the template
    /// and code carried out in the tuple.
    /// </summary>
    public byte[] EjecutaStream(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran)
    {
        (IRepositorioDeImpresiones.Plantilla plantilla, string opcionInforme) = unidadDeTrabajo.Ejecuta
        (
            () =>
            {
                // Reading is only allowed after a Correcto result. Every other outcome ends the
                // request with an exception before any settings or templates are read.
                switch (repositorio.VerificaAlbaran(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, IRepositorioDeAlbaranesVenta.Permite.Lectura))
                {
                    case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.NoExiste:
                        {
                            throw new NoExisteException(NoExiste.Sustituye(p_n_albaran));
                        }

                    case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.Correcto:
                        {
                            IServicioDeAjustes.AjustesDocumentos ajustesDocumentos = ajustes.Documentos(p_empgrupo_cod, p_emp_cod);

                            System.Diagnostics.Trace.WriteLine("Leyendo opciones Imprsión Albaranes");

                            // The Albaran entry of the download settings chooses which report
                            // prints delivery notes. A null entry means nothing is configured, and
                            // it is reported as a missing template rather than a missing note.
                            string? codigoInforme = ajustesDocumentos.DescargaDocumentos.Albaran;

                            if (codigoInforme == null)
                            {
                                throw new NoExisteException(PlantillaNoExiste.Sustituye(p_n_albaran));
                            }

                            // The code is returned alongside the template so it is still available
                            // after the unit of work ends, where it selects the report to render.
                            return
                            (
                                repositorioDeImpresiones.DameInforme
                                (
                                    p_empgrupo_cod,
                                    p_emp_cod,
                                    "ALBARANES",
                                    p_ggalbtip_cod,
                                    codigoInforme
                                ),

                                codigoInforme
                            );
                        }

                    case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.NoPermitido:
                        {
                            throw new NoPermitidoException(NoPermitido.Sustituye(p_n_albaran));
                        }

                    default:
                        {
                            // Any VerificacionAlbaran value not handled above fails here instead
                            // of falling through silently.
                            throw new NotSupportedException();
                        }
                }
            }
        );

        PdfEnMemoria? resultado = null!;

        // A null code has already thrown inside the unit of work, so this only separates an empty
        // string. An empty code skips printing, and the caller gets null instead of bytes.
        if (!string.IsNullOrEmpty(opcionInforme))
        {
            {
                // The arguments are positional, so their order must match ImprimeAlbaran's
                // parameter list. DestinosImpresion.Pdf() sends the output to a PDF held in memory
                // rather than to a printer.
                resultado = UtilidadesImpresion.ImprimeAlbaran
                (
                    controladorImpresion,
                    opcionInforme,
                    plantilla.PlantillaInforme,
                    p_empgrupo_cod,
                    p_emp_cod,
                    "V",
                    p_ggalbtip_cod,
                    p_n_albaran,
                    true,
                    false,
                    DestinosImpresion.Pdf()
                );

                using MemoryStream stream = new();

                // Copying into a MemoryStream lets ToArray return the whole document as one array.
                // The using declaration disposes the buffer when the block exits.
                resultado.Stream().CopyTo(stream);

                return stream.ToArray();
            }
        }
        else
        {
            return null!;
        }
    }
}
