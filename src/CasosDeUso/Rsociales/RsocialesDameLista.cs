/*
 * Lists the Rsocial entries of one company in a group, each with its address, web and contact
 * data. Inside the unit of work the company is checked with VerificaEmpresa, then the repository
 * returns the rows matching the filter, order and paging. Each row becomes an API Rsocial, with
 * the repository's Poblacion, Provincia and Paises fields filling the positions that follow
 * Poblac_cod, Provi_cod and Paises_cod.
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

    [CasoDeUso(typeof(IRsocialesDameLista))]
    public class RsocialesDameLista : IRsocialesDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorio repositorio;
        private readonly IVerificaciones verificaciones;

        public RsocialesDameLista(
                    IUnidadDeTrabajo p_unidadDeTrabajo,
                    IRepositorio p_repositorio,
                    IVerificaciones p_verificaciones)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
            verificaciones = p_verificaciones;
        }

        public IRsocialesDameLista.Rsocial[] Ejecuta(
                    string p_empgrupo_cod,
                    string p_emp_cod,
                    Condicion p_filtros,
                    Ordenacion p_orden,
                    int? p_pagina,
                    int? p_elementos)
        {
            // The mapping and ToArray chained after unidadDeTrabajo.Ejecuta run once the lambda
            // has returned.
            return unidadDeTrabajo.Ejecuta(() =>
                {
                    // The company is checked by group and company code together. Its return value
                    // is not read, so the listing proceeds unless this call throws.
                    verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                    // Page and page size may be null and are forwarded unchanged along with the
                    // filter and order.
                    return repositorio.DameLista(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos);
                }).Select(p => new IRsocialesDameLista.Rsocial(
                    p.Rsocial_cod,
                    p.Rsocial_nom,
                    p.Nombre_registro,
                    p.Web,
                    p.Rsocdir_cod,
                    p.Rsocdir_nom,
                    p.Dir,
                    p.Cod_postal,
                    p.Poblac_cod,
                    p.Poblacion,
                    p.Provi_cod,
                    p.Provincia,
                    p.Paises_cod,
                    p.Paises,
                    p.Telefono,
                    p.Email       
                    )).ToArray();
        }
    }
}
