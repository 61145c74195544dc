/*
 * Lists the surcharges of one purchase delivery note for a caller who may see it. Inside one
 * unit-of-work call, the repository first verifies the note with the UsuarioPuede permission. Only
 * when the answer is ExisteUsuarioPuede does it read the surcharges with the caller's filter,
 * order and paging; the other answers become not-found or not-permitted exceptions. The repository
 * rows are then mapped one to one into the interface's Recargo records, outside that call.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using System;
using System.Linq;
using RecursosAlbaranesCompra = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.AlbaranesCompra;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesCompra
{
    /// <summary>
    /// Scoped registration gives each request its own instance, which shares that request's unit of
    /// work and repository.
    /// </summary>
    [CasoDeUso(typeof(IRecargosAlbaranCompraDameLista), ServiceLifetime.Scoped)]
    public class RecargosAlbaranCompraDameLista : IRecargosAlbaranCompraDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAlbaranesCompra repositorio;

        public RecargosAlbaranCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeAlbaranesCompra repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        /// <summary>
        /// Returns the surcharges of one note, after the same existence and permission check as the
        /// note header. A note with no surcharges gives an empty array, not an exception.
        /// </summary>
        public IRecargosAlbaranCompraDameLista.Recargo[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // ToArray inside the lambda makes the read happen while the unit of work is active; a
            // lazy sequence would only be enumerated after the call had returned.
            IRepositorioDeAlbaranesCompra.DesRec[] recargos = unidadDeTrabajo.Ejecuta(() =>
            {
                IRepositorioDeAlbaranesCompra.VerificacionAlbaran _verificacion = repositorio.VerificaAlbaran(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, IRepositorioDeAlbaranesCompra.Permite.UsuarioPuede);
                switch (_verificacion)
                {
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.ExisteUsuarioPuede: return this.repositorio.DameListaRecargos(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoExiste: throw new NoExisteException(String.Format(RecursosAlbaranesCompra.RecargosAlbaranCompraDameLista.NoExiste, p_n_albaran));
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoPuede: throw new NoPermitidoException(String.Format(RecursosAlbaranesCompra.RecargosAlbaranCompraDameLista.NoPermitido, p_n_albaran));
                    // Unexpected verification values throw, so surcharges are never returned
                    // without a clear permission result.
                    default: throw new NotSupportedException();
                }
            });
            // The mapping keeps order and count: each row's type code and description, base,
            // percentage, amount and currency fields pass straight through.
            return recargos.Select(p =>
            {
                return new IRecargosAlbaranCompraDameLista.Recargo(p.Ggdtotip_cod, p.Ggdtotip_des, p.Base, p.Pj_dto, p.Importe, p.Monedas_cod, p.Monedas_des, p.Monedas_iso);
            }).ToArray();
        }
    }
}
