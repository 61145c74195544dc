/*
 * Lists the addresses of one Rsocial within a company group. Inside the unit of work the group and
 * the Rsocial are checked through IVerificaciones, then DameListaDireccion returns the rows
 * matching the given filter, order and paging. Each row is copied field by field into an API
 * Direccion, which, unlike the supplier address lookup, carries no address type to translate.
 */
namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Rsociales
{
    using Dalrazo;
    using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Rsociales;
    using Dalrazo.Api.Abstracciones.B2B.Repositorios;
    using Dalrazo.Api.Abstracciones.B2B.Servicios;
    using Dalrazo.Bd.Servicios;
    using Dalrazo.CasosDeUso.Atributos;
    using Dalrazo.Filtros;
    using System.Linq;
    using IRepositorio = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeRsociales;

    [CasoDeUso(typeof(IDireccionesRsocialDameLista))]
    public class DireccionesRsocialDameLista : IDireccionesRsocialDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorio repositorio;
        private readonly IVerificaciones verificaciones;

        public DireccionesRsocialDameLista(
                IUnidadDeTrabajo p_unidadDeTrabajo,
                IRepositorio p_repositorio,
                IVerificaciones p_verificaciones)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
            verificaciones = p_verificaciones;
        }

        public IDireccionesRsocialDameLista.Direccion[] Ejecuta(
                    string p_empgrupo_cod,
                    string p_rsocial_cod,
                    Condicion p_filtros,
                    Ordenacion p_orden,
                    int? p_pagina,
                    int? p_elementos)
        {
            // The Select after unidadDeTrabajo.Ejecuta maps the returned rows once the lambda has
            // finished, and Email is passed through exactly as the repository gives it.
            return unidadDeTrabajo.Ejecuta(() =>
            {
                // The group is checked before the Rsocial, and both before the query. Neither
                // result is read, so only an exception from these calls stops the listing.
                verificaciones.VerificaGrupo(p_empgrupo_cod);
                verificaciones.VerificaRsocial(p_rsocial_cod);
                // Filter, order, page number and page size go through as received, including null
                // paging values.
                return repositorio.DameListaDireccion(p_empgrupo_cod, p_rsocial_cod, p_filtros, p_orden, p_pagina, p_elementos);
            }).Select(p => new IDireccionesRsocialDameLista.Direccion(
                                p.Rsocdir_cod,
                                p.Rsocdir_nom,
                                p.Dir,
                                p.Cod_postal,
                                p.Poblac_cod,
                                p.Poblac_nom,
                                p.Provi_cod,
                                p.Provi_nom,
                                p.Paises_cod,
                                p.Paises_nom,
                                p.Telefono,
                                p.Email,
                                p.Telefax
                                )).ToArray();
        }
    }
}
