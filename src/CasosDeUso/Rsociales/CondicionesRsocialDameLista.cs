/*
 * Returns the conditions of one rsocial within a group as an array. Inside a single unit of work
 * call, it runs the group and rsocial verifications, asks the repository for the filtered, ordered
 * and paged list, and maps each row to an ICondicionesRsocialDameLista.Condicion.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Rsociales;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Rsociales
{
    /// <summary>
    /// Caso de uso que da la lista de condiciones de una razon social.
    /// </summary>
    [CasoDeUso(typeof(ICondicionesRsocialDameLista), ServiceLifetime.Scoped)]
    public class CondicionesRsocialDameLista : ICondicionesRsocialDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeRsociales repositorio;
        private readonly IVerificaciones verificaciones;

        /// <summary>
        /// Creador del caso de uso.
        /// </summary>
        public CondicionesRsocialDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeRsociales p_repositorio, IVerificaciones p_verificaciones)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
            this.verificaciones = p_verificaciones;
        }

        /// <inheritdoc/>
        public ICondicionesRsocialDameLista.Condicion[] Ejecuta(string p_empgrupo_cod, string p_rsocial_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
            unidadDeTrabajo.Ejecuta(() =>
            {
                // Both verifications run before the query and inside the same unit of work call,
                // so the repository is reached only after they have returned.
                verificaciones.VerificaGrupo(p_empgrupo_cod);
                verificaciones.VerificaRsocial(p_rsocial_cod);
                // ToArray forces the query to be enumerated inside the lambda, so every row is
                // read and mapped while the unit of work call is still running rather than later
                // by the caller.
                return repositorio.DameListaCondicion(p_empgrupo_cod, p_rsocial_cod, p_filtros, p_orden, p_pagina, p_elementos).
                    Select(p => new ICondicionesRsocialDameLista.Condicion(p.Cod, p.Descrip, p.Fpago_cod, p.Fpago_des, p.Diapag1, p.Diapag2, p.Diapag3, p.Diapag4, p.Fin_mes_sn)).
                    ToArray();
            });
    }
}
