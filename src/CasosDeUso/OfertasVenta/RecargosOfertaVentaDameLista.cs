/*
 * Lists the surcharges at the foot of one offer revision. Inside the unit-of-work callback it
 * checks that the revision exists and may be read, then fetches the filtered, ordered and paged
 * surcharges. Each row is mapped to a contract record after the callback returns.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using RecursosOfertasVenta = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

/// <summary>
/// Implementa el contrato <see cref="IRecargosOfertaVentaDameLista"/>: los recargos al pie de una revisión.
/// </summary>
[CasoDeUso(typeof(IRecargosOfertaVentaDameLista), ServiceLifetime.Scoped)]
public class RecargosOfertaVentaDameLista : IRecargosOfertaVentaDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeOfertasVenta repositorio;

    public RecargosOfertaVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    public IRecargosOfertaVentaDameLista.Recargo[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision,
        Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        return unidadDeTrabajo.Ejecuta(() =>
        {
            // Any revision qualifies as long as it has read permission. The check comes before the
            // query, so a missing or forbidden revision never reaches DameListaRecargos.
            switch (repositorio.VerificaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Lectura))
            {
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    throw new NoExisteException(string.Format(RecursosOfertasVenta.RecargosOfertaVentaDameLista.NoExiste, p_n_revision, p_n_ofe));
                case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                    break;
                case IRepositorioDeOfertasVenta.VerificacionOferta.No:
                    throw new NoPermitidoException(string.Format(RecursosOfertasVenta.RecargosOfertaVentaDameLista.NoPermitido, p_n_revision, p_n_ofe));
                default:
                    // An unlisted verification value is refused with NotSupportedException instead
                    // of being allowed.
                    throw new NotSupportedException();
            }
            // ToArray runs the query inside the callback; the mapping that follows only copies
            // fields into the contract record.
            return repositorio.DameListaRecargos(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
        }).Select(p => new IRecargosOfertaVentaDameLista.Recargo(p.Ggdtotip_cod, p.Ggdtotip_des, p.Base, p.Pj_dto, p.Importe, p.Monedas_cod, p.Monedas_des, p.Monedas_iso))
        .ToArray();
    }
}
