/*
 * Deletes one line from a chapter of an offer's last revision. Inside one unit-of-work callback it
 * checks that the revision is the last one and may be edited, confirms the line exists, then asks
 * the repository to delete it. Nothing is returned to the caller.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using RecursosOfertasVenta = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

/// <summary>
/// Implementa el contrato <see cref="ILineasCapituloOfertaVentaBorra"/>: borra una línea de la última revisión.
/// </summary>
[CasoDeUso(typeof(ILineasCapituloOfertaVentaBorra), ServiceLifetime.Scoped)]
public class LineasCapituloOfertaVentaBorra : ILineasCapituloOfertaVentaBorra
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeOfertasVenta repositorio;

    public LineasCapituloOfertaVentaBorra(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin)
    {
        unidadDeTrabajo.Ejecuta(() =>
        {
            // Only the last revision with edit permission passes as Ok. NoExiste and No become the
            // matching exceptions, and any other value becomes NotSupportedException.
            switch (repositorio.VerificaUltimaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Edicion))
            {
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    throw new NoExisteException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaBorra.NoExiste, p_n_revision, p_n_ofe));
                case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                    // Checking first means a missing line is reported as LineaNoExiste, with the
                    // line number and then the chapter, instead of being passed to BorraLinea.
                    if (repositorio.DameFichaLinea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_n_lin) is null)
                        throw new NoExisteException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaBorra.LineaNoExiste, p_n_lin, p_capitulo));
                    // This call runs only after both checks have passed; break then leaves the
                    // switch, and the callback ends with nothing to map.
                    repositorio.BorraLinea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_n_lin);
                    break;
                case IRepositorioDeOfertasVenta.VerificacionOferta.No:
                    throw new NoPermitidoException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaBorra.NoPermitido, p_n_revision, p_n_ofe));
                default:
                    throw new NotSupportedException();
            }
        });
    }
}
