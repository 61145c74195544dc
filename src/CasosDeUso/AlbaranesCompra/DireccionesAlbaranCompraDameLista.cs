/*
 * Returns a page of one albarán's addresses. Once the albarán passes the existence and user-access
 * check inside the unit-of-work call, its addresses are read with the given filters, ordering and
 * paging. Each row's text type is then mapped to the use case enum, and its fields are copied into
 * this use case's Direccion, with the email wrapped in an Email value.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Modelos;
using System;
using System.Linq;
using RecursosAlbaranesCompra = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.AlbaranesCompra;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesCompra
{
    [CasoDeUso(typeof(IDireccionesAlbaranCompraDameLista), ServiceLifetime.Scoped)]
    public class DireccionesAlbaranCompraDameLista : IDireccionesAlbaranCompraDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAlbaranesCompra repositorio;

        public DireccionesAlbaranCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeAlbaranesCompra repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public IDireccionesAlbaranCompraDameLista.Direccion[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            IRepositorioDeAlbaranesCompra.Direccion[] direcciones = unidadDeTrabajo.Ejecuta(() =>
            {
                // A failed verification throws before any address is read, using this use case's
                // own resource messages with the albarán number formatted in.
                IRepositorioDeAlbaranesCompra.VerificacionAlbaran _verificacion = repositorio.VerificaAlbaran(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, IRepositorioDeAlbaranesCompra.Permite.UsuarioPuede);
                switch (_verificacion)
                {
                    // ToArray completes the read inside the unit-of-work call.
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.ExisteUsuarioPuede: return repositorio.DameListaDireccion(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoExiste: throw new NoExisteException(String.Format(RecursosAlbaranesCompra.DireccionesAlbaranCompraDameLista.NoExiste, p_n_albaran));
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoPuede: throw new NoPermitidoException(String.Format(RecursosAlbaranesCompra.DireccionesAlbaranCompraDameLista.NoPermitido, p_n_albaran));
                    default: throw new NotSupportedException();
                }
            });
            // Mapping runs after the unit-of-work call. One row whose Tipo is not exactly "ENV" or
            // "FAC" throws NotSupportedException for the whole list.
            return direcciones.Select(p =>
            {
                IDireccionesAlbaranCompraDameLista.Direccion.AlbaranTipoDir _tipo;
                switch (p.Tipo)
                {
                    case "ENV": _tipo = IDireccionesAlbaranCompraDameLista.Direccion.AlbaranTipoDir.Envio; break;
                    case "FAC": _tipo = IDireccionesAlbaranCompraDameLista.Direccion.AlbaranTipoDir.Facturacion; break;
                    default: throw new NotSupportedException();
                }
                // Uses the same argument order as the single-address use case, with Email built
                // from the row's raw email text.
                return new IDireccionesAlbaranCompraDameLista.Direccion(
                    _tipo, p.Rsocdir_cod, p.Rsocdir_nom, p.Dir, p.Cod_postal, p.Poblac_cod, p.Poblac_nom, p.Provi_cod, p.Provi_nom, p.Paises_cod, p.Paises_nom, p.Telefono, new Email(p.Email), p.Telefax
                );
            }).ToArray();
        }
    }
}
