/*
 * Applies a JSON Patch request to one line of an offer's last revision and returns that line as it
 * stands afterwards. Inside the unit-of-work callback it checks that the revision is the last one
 * and may be edited, confirms the line exists, applies the patch through the repository and reads
 * the line back. Mapea then converts the repository line to the contract record, including the
 * availability code.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;
using RecursosOfertasVenta = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

/// <summary>
/// Implementa el contrato <see cref="ILineasCapituloOfertaVentaActualiza"/>: modifica una línea de la última revisión.
/// </summary>
[CasoDeUso(typeof(ILineasCapituloOfertaVentaActualiza), ServiceLifetime.Scoped)]
public class LineasCapituloOfertaVentaActualiza : ILineasCapituloOfertaVentaActualiza
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeOfertasVenta repositorio;

    public LineasCapituloOfertaVentaActualiza(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    public ILineasCapituloOfertaVentaActualiza.Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe,
        int p_n_revision, int p_capitulo, int p_n_lin, JsonPatchOperacion[] p_peticion)
    {
        // Mapea is applied to what unidadDeTrabajo.Ejecuta returns, so it runs after the callback
        // and after ActualizaLinea. A failure in Mapea therefore comes after the patch has been
        // applied.
        return Mapea(unidadDeTrabajo.Ejecuta(() =>
        {
            // Only the last revision with edit permission comes back Ok; an earlier or
            // non-editable revision never reaches ActualizaLinea. NoExiste and No become the
            // matching exceptions, and any other value becomes NotSupportedException.
            switch (repositorio.VerificaUltimaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Edicion))
            {
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    throw new NoExisteException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaActualiza.NoExiste, p_n_revision, p_n_ofe));
                case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                    // The line is read before patching so that a missing line is reported as
                    // LineaNoExiste, formatted with the line number and then the chapter, instead
                    // of reaching ActualizaLinea.
                    if (repositorio.DameFichaLinea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_n_lin) is null)
                        throw new NoExisteException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaActualiza.LineaNoExiste, p_n_lin, p_capitulo));
                    repositorio.ActualizaLinea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_n_lin, p_peticion);
                    // The line is read again after the patch so the result reflects what the
                    // repository holds after ActualizaLinea, not the request.
                    return repositorio.DameFichaLinea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_n_lin);
                case IRepositorioDeOfertasVenta.VerificacionOferta.No:
                    throw new NoPermitidoException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaActualiza.NoPermitido, p_n_revision, p_n_ofe));
                default:
                    throw new NotSupportedException();
            }
        }));
    }

    /// <summary>
    /// Disponibilidad maps "D", "L" and "N" to the matching enum values and null to null; any other
    /// code, such as "X", throws NotSupportedException. All other fields are copied unchanged.
    /// </summary>
    private static ILineasCapituloOfertaVentaActualiza.Linea Mapea(IRepositorioDeOfertasVenta.LineaDeOferta p_linea) =>
        new ILineasCapituloOfertaVentaActualiza.Linea(p_linea.Capitulo, p_linea.N_lin, p_linea.Gaart_cod, p_linea.Gaart_des, p_linea.Descrip,
            p_linea.Gaalmnom_cod, p_linea.Gaalmnom_des, p_linea.C_uni1, p_linea.C_serv1, p_linea.Gaunitip_uni1, p_linea.Gaunitip_uni1_des,
            p_linea.Pr_precio, p_linea.Pj_dtomed, p_linea.Importe, p_linea.Motivo, p_linea.F_entrprev, p_linea.Hist_sn,
            p_linea.Disponibilidad switch
            {
                "D" => ILineasCapituloOfertaVentaActualiza.Linea.DisponibilidadArticulo.D,
                "L" => ILineasCapituloOfertaVentaActualiza.Linea.DisponibilidadArticulo.L,
                "N" => ILineasCapituloOfertaVentaActualiza.Linea.DisponibilidadArticulo.N,
                null => null,
                _ => throw new NotSupportedException()
            },
            p_linea.F_disponible, p_linea.Monedas_cod, p_linea.Monedas_des, p_linea.Monedas_iso);
}
