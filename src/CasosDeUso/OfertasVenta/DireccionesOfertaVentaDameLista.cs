/*
 * Lists the addresses of one offer revision. Ejecuta first asks the offer repository whether the
 * revision exists and may be read, and turns each verification result into an exception or lets
 * the query go on. It then fetches the filtered, ordered and paged addresses. Both repository
 * calls run inside one callback handed to the unit of work, and Mapea turns the rows into contract
 * records only after that callback has returned.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Modelos;
using RecursosOfertasVenta = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

/// <summary>
/// Implementa el contrato <see cref="IDireccionesOfertaVentaDameLista"/>: las direcciones (facturación y envío) de una revisión.
/// </summary>
[CasoDeUso(typeof(IDireccionesOfertaVentaDameLista), ServiceLifetime.Scoped)]
public class DireccionesOfertaVentaDameLista : IDireccionesOfertaVentaDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeOfertasVenta repositorio;

    public DireccionesOfertaVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    public IDireccionesOfertaVentaDameLista.Direccion[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe,
        int p_n_revision, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        return unidadDeTrabajo.Ejecuta(() =>
        {
            // VerificaRevision accepts any revision of the offer, not only the last one, and asks
            // only for read permission. The check comes first, so a missing or forbidden revision
            // never reaches DameListaDirecciones.
            switch (repositorio.VerificaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Lectura))
            {
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    throw new NoExisteException(string.Format(RecursosOfertasVenta.DireccionesOfertaVentaDameLista.NoExiste, p_n_revision, p_n_ofe));
                case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                    break;
                case IRepositorioDeOfertasVenta.VerificacionOferta.No:
                    throw new NoPermitidoException(string.Format(RecursosOfertasVenta.DireccionesOfertaVentaDameLista.NoPermitido, p_n_revision, p_n_ofe));
                // Any verification value not handled above is refused with NotSupportedException
                // instead of being treated as allowed.
                default:
                    throw new NotSupportedException();
            }
            // ToArray materialises the rows while still inside the callback, so the repository is
            // read before unidadDeTrabajo.Ejecuta returns and Mapea works on an in-memory array.
            return repositorio.DameListaDirecciones(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
        }).Select(Mapea).ToArray();
    }

    /// <summary>
    /// Copies each field across in the contract's order; only the email string is converted, by
    /// wrapping it in an Email value.
    /// </summary>
    private static IDireccionesOfertaVentaDameLista.Direccion Mapea(IRepositorioDeOfertasVenta.DireccionDeOferta p) =>
        new IDireccionesOfertaVentaDameLista.Direccion(p.Tipo, p.Rsocdir_cod, p.Rsocdir_nom, p.Dir, p.Cod_postal, p.Poblac_cod, p.Poblac_nom, p.Provi_cod, p.Provi_nom,
            p.Paises_cod, p.Paises_nom, p.Telefono, new Email(p.Email), p.Telefax);
}
