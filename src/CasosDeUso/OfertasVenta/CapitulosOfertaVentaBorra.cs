/*
 * Deletes one chapter of a sales offer revision, but only after the repository confirms that the
 * revision exists and may be edited. The check and the deletion run together inside one call to
 * the unit of work's Ejecuta, and nothing is returned. A missing revision and a non-editable
 * revision each raise their own exception with a formatted message.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

[CasoDeUso(typeof(ICapitulosOfertaVentaBorra), ServiceLifetime.Scoped)]
public class CapitulosOfertaVentaBorra : ICapitulosOfertaVentaBorra
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeOfertasVenta repositorio;

    public CapitulosOfertaVentaBorra(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo)
    {
        // The check and the delete share this single unit-of-work call, so a failed check stops
        // the deletion.
        unidadDeTrabajo.Ejecuta(() =>
        {
            // Permite.Edicion asks whether the revision may be changed; deleting a chapter is
            // gated by the same rule as editing it.
            switch (repositorio.VerificaUltimaRevision(p_empgrupo_cod,
                                                       p_emp_cod,
                                                       p_ggofetip_cod,
                                                       p_n_ofe,
                                                       p_n_revision,
                                                       IRepositorioDeOfertasVenta.Permite.Edicion))
            {
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    throw new NoExisteException(string.Format(Recursos.CasosDeUso.OfertasVenta.CapitulosOfertaVentaBorra.NoExiste, p_n_revision, p_n_ofe));

                case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                    // The break leaves the switch with no result, since deletion returns nothing.
                    repositorio.BorraCapitulo(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo);
                    break;

                case IRepositorioDeOfertasVenta.VerificacionOferta.No:
                    // The message receives the revision, the offer and the chapter in that order.
                    throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.OfertasVenta.CapitulosOfertaVentaBorra.NoPermitido, p_n_revision, p_n_ofe, p_capitulo));

                default:
                    // Unexpected verification values throw rather than being treated as permission
                    // to delete.
                    throw new NotSupportedException();
            }
        });
    }
}
