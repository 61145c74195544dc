/*
 * Lists provinces using the given filter, order and paging, read through the provinces repository
 * inside the unit of work. The repository rows are turned into an array within the lambda. Each
 * row is then copied into an API Provincia carrying the country code and name and the province
 * code and name.
 */
namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Provincias
{
    using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Provincias;
    using Dalrazo.Api.Abstracciones.B2B.Repositorios;
    using Dalrazo.Bd.Servicios;
    using Dalrazo.CasosDeUso.Atributos;
    using Dalrazo.Filtros;
    using System.Linq;

    [CasoDeUso(typeof(IProvinciasDameLista))]
    public class ProvinciasDameLista : IProvinciasDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeProvincias repositorio;

        public ProvinciasDameLista(
                IUnidadDeTrabajo p_unidadDeTrabajo,
                IRepositorioDeProvincias p_repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
        }

        public IProvinciasDameLista.Provincia[] Ejecuta(
                    Condicion p_condicion,
                    Ordenacion p_orden,
                    int? p_pagina,
                    int? p_elementos)
        {
            return unidadDeTrabajo.Ejecuta(() =>
               {
                   // The country code is passed as null, so the repository is asked for provinces
                   // without narrowing to a country.
                   string id_paises_cod = null;

                   // ToArray here enumerates the repository result before the lambda returns. The
                   // Select chained after Ejecuta therefore works on an already built array rather
                   // than on the repository's sequence.
                   return repositorio.DameLista(id_paises_cod, p_condicion, p_orden, p_pagina, p_elementos).ToArray();
               }).Select(p => new IProvinciasDameLista.Provincia(p.Paises_cod,
                                                                 p.Paises_nombre,
                                                                 p.Provi_cod,
                                                                 p.Provi_nombre)).ToArray();
        }
    }
}
