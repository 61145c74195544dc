/*
 * Lists the lines of one chapter of an offer revision, filtered, ordered and paged by the caller's
 * arguments. Inside the unit-of-work callback it checks read permission on the revision, confirms
 * the chapter exists and then queries the lines. The rows are materialised inside the callback and
 * mapped to contract records afterwards.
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
/// Implementa el contrato <see cref="ILineasCapituloOfertaVentaDameLista"/>: las líneas de un capítulo de una revisión.
/// </summary>
[CasoDeUso(typeof(ILineasCapituloOfertaVentaDameLista), ServiceLifetime.Scoped)]
public class LineasCapituloOfertaVentaDameLista : ILineasCapituloOfertaVentaDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeOfertasVenta repositorio;

    public LineasCapituloOfertaVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    public ILineasCapituloOfertaVentaDameLista.Linea[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe,
        int p_n_revision, int p_capitulo, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        return unidadDeTrabajo.Ejecuta(() =>
        {
            // Any revision of the offer qualifies, not just the last, and only read permission is
            // asked for.
            switch (repositorio.VerificaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Lectura))
            {
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    throw new NoExisteException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaDameLista.NoExiste, p_n_revision, p_n_ofe));
                case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                    // The chapter exists (NoExisteException otherwise).
                    repositorio.DameFichaCapitulo(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo);
                    // ToArray runs the query before the callback returns, so Mapea works on an
                    // in-memory array once unidadDeTrabajo.Ejecuta is done.
                    return repositorio.DameListaLineas(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
                case IRepositorioDeOfertasVenta.VerificacionOferta.No:
                    // For a revision that may not be read, the message comes from
                    // NoPermitidoLectura, not from NoPermitido as in the sibling use cases.
                    throw new NoPermitidoException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaDameLista.NoPermitidoLectura, p_n_revision, p_n_ofe));
                default:
                    throw new NotSupportedException();
            }
        }).Select(Mapea).ToArray();
    }

    /// <summary>
    /// Each line is mapped field by field. Availability "D", "L" and "N" become enum values and
    /// null stays null; any other code throws NotSupportedException, which aborts the whole list.
    /// </summary>
    private static ILineasCapituloOfertaVentaDameLista.Linea Mapea(IRepositorioDeOfertasVenta.LineaDeOferta p_linea) =>
        new ILineasCapituloOfertaVentaDameLista.Linea(p_linea.Capitulo, p_linea.N_lin, p_linea.Gaart_cod, p_linea.Gaart_des, p_linea.Descrip,
            p_linea.Gaalmnom_cod, p_linea.Gaalmnom_des, p_linea.C_uni1, p_linea.C_serv1, p_linea.Gaunitip_uni1, p_linea.Gaunitip_uni1_des,
            p_linea.Pr_precio, p_linea.Pj_dtomed, p_linea.Importe, p_linea.Motivo, p_linea.F_entrprev, p_linea.Hist_sn,
            p_linea.Disponibilidad switch
            {
                "D" => ILineasCapituloOfertaVentaDameLista.Linea.DisponibilidadArticulo.D,
                "L" => ILineasCapituloOfertaVentaDameLista.Linea.DisponibilidadArticulo.L,
                "N" => ILineasCapituloOfertaVentaDameLista.Linea.DisponibilidadArticulo.N,
                null => null,
                _ => throw new NotSupportedException()
            },
            p_linea.F_disponible, p_linea.Monedas_cod, p_linea.Monedas_des, p_linea.Monedas_iso);
}
