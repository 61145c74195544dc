/*
 * Lists the contacts of one Rsocial within a company group. Inside the unit of work it runs the
 * group and Rsocial checks from IVerificaciones, then asks the repository for the contacts using
 * the given filter, order and paging. The returned rows are copied into API Contacto values with
 * code, name, phone and email.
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

    [CasoDeUso(typeof(IContactosRsocialDameLista))]
    public class ContactosRsocialDameLista : IContactosRsocialDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorio repositorio;
        private readonly IVerificaciones verificaciones;

        public ContactosRsocialDameLista(
                IUnidadDeTrabajo p_unidadDeTrabajo,
                IRepositorio p_repositorio,
                IVerificaciones p_verificaciones)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
            verificaciones = p_verificaciones;
        }

        public IContactosRsocialDameLista.Contacto[] Ejecuta(
                string p_empgrupo_cod,
                string p_rsocial_cod,
                Condicion p_filtros,
                Ordenacion p_orden,
                int? p_pagina,
                int? p_elementos)
        {
            // The mapping chained after unidadDeTrabajo.Ejecuta runs once the lambda has returned,
            // and its ToArray produces the result.
            return unidadDeTrabajo.Ejecuta(() =>
                {
                    // Both checks run before the query, the group first and then the Rsocial.
                    // Their return values are not read, so the listing goes ahead unless one of
                    // them throws.
                    verificaciones.VerificaGrupo(p_empgrupo_cod);
                    verificaciones.VerificaRsocial(p_rsocial_cod);
                    // Filter, order and paging values are forwarded unchanged, so a null page or
                    // page size reaches the repository as null.
                    return repositorio.DameListaContactos(
                                            p_empgrupo_cod,
                                            p_rsocial_cod,
                                            p_filtros,
                                            p_orden,
                                            p_pagina, p_elementos);
                }).Select(p => new IContactosRsocialDameLista.Contacto(
                                p.Contactip_cod,
                                p.Nombre,
                                p.Telefono,
                                p.Email)).ToArray(); ;
        }
    }
}
