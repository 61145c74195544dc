/*
 * Lists payment methods. The repository query runs inside the unit of work. Each returned row
 * becomes a Fpago that keeps only its Cod and Descrip. The rows are then gathered into an array.
 */
using Macross.Json.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FormasPago;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.FormasPago
{
    /// <summary>
    /// The attribute pairs this class with the IFormasPagoDameLista interface and a scoped
    /// lifetime.
    /// </summary>
    [CasoDeUso(typeof(IFormasPagoDameLista), ServiceLifetime.Scoped)]
    public class FormasPagoDameLista : IFormasPagoDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeFormasDePago repositorio;
        public FormasPagoDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFormasDePago p_repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
        }

        /// <inheritdoc />
        public IFormasPagoDameLista.Fpago[] Ejecuta(Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            return unidadDeTrabajo.Ejecuta(() =>
            {
                // Filters, order, page and element count pass through unchanged, so the repository
                // alone decides what a null page or element count means.
                return repositorio.DameLista(p_filtros, p_orden, p_pagina, p_elementos)
                .Select(p =>
                {
                    // Select is deferred, so this mapping runs only when ToArray enumerates the
                    // value that unidadDeTrabajo.Ejecuta returned.
                    return new IFormasPagoDameLista.Fpago(
                        p.Cod,
                        p.Descrip
                        );
                });
            }).ToArray();
        }

    }
}
