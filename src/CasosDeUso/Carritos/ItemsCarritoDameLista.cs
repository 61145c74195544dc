/*
 * Lists the items of the caller's own cart, passing filtering, ordering and optional paging
 * straight to the repository. It makes the same owner check as the single-item lookup, then runs
 * the company check and the query in one unit of work. Each row is copied into an
 * IItemsCarritoDameLista.Item. An empty result gives an empty array, not an exception.
 */
using Dalrazo.Filtros;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Carritos
{
    [CasoDeUso(typeof(IItemsCarritoDameLista), ServiceLifetime.Scoped)]
    public class ItemsCarritoDameLista : IItemsCarritoDameLista
    {
        private readonly IRepositorioDeCarritos repositorio;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly UsuarioDePeticion usuario;
        private readonly IVerificaciones verificaciones;
        public ItemsCarritoDameLista(
            IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeCarritos p_repositorio,
            UsuarioDePeticion p_usuario,
            IVerificaciones verificaciones)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
            this.usuario = p_usuario;
            this.verificaciones = verificaciones;
        }

        public IItemsCarritoDameLista.Item[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // Compares the request user's Id with the hash of p_id; a mismatch throws
            // NoPermitidoException before any database work.
            if (usuario.Id != p_id.Hash)
            {
                throw new NoPermitidoException();
            }

            return [.. unidadDeTrabajo.Ejecuta(() =>
            {
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

                // ToArray inside the lambda makes the rows be read during the call to
                // unidadDeTrabajo.Ejecuta. If the repository returned a lazy sequence, the query
                // would otherwise run later, when Select is enumerated outside that call.
                return repositorio.DameListaItems(p_empgrupo_cod, p_emp_cod, p_id, p_filtros, p_orden, p_pagina, p_elementos)
                    .ToArray();
            })
            .Select(p =>
                new IItemsCarritoDameLista.Item(
                    p.N_item,
                    p.Gaart_cod,
                    p.Gaart_des,
                    p.Descrip,
                    p.C_uni1,
                    p.Gaunitip_uni1,
                    p.Gaunitip_uni1_des,
                    p.Pr_precio,
                    p.Pj_dtomed,
                    p.Importe,
                    p.F_entrprev,
                    p.Pr_neto,
                    p.Monedas_cod,
                    p.Monedas_des,
                    p.Monedas_iso
                )
            )];
        }
    }
}
