/*
 * Returns a page of one albarán's discount lines. Inside the unit-of-work call the albarán is
 * verified for existence and user access, and only then are its discounts read with the given
 * filters, ordering and paging. Each row is then copied field for field into this use case's
 * Descuento.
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
    [CasoDeUso(typeof(IDescuentosAlbaranCompraDameLista), ServiceLifetime.Scoped)]
    public class DescuentosAlbaranCompraDameLista : IDescuentosAlbaranCompraDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAlbaranesCompra repositorio;

        public DescuentosAlbaranCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeAlbaranesCompra repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public IDescuentosAlbaranCompraDameLista.Descuento[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            IRepositorioDeAlbaranesCompra.DesRec[] descuentos = unidadDeTrabajo.Ejecuta(() =>
            {
                // Verification comes before the read. A missing or forbidden albarán raises
                // NoExisteException or NoPermitidoException, each with this use case's own
                // resource message and the albarán number formatted in.
                IRepositorioDeAlbaranesCompra.VerificacionAlbaran _verificacion = repositorio.VerificaAlbaran(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, IRepositorioDeAlbaranesCompra.Permite.UsuarioPuede);
                switch (_verificacion)
                {
                    // ToArray reads the rows before the unit-of-work call returns.
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.ExisteUsuarioPuede: return this.repositorio.DameListaDescuentos(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoExiste: throw new NoExisteException(String.Format(RecursosAlbaranesCompra.DescuentosAlbaranCompraDameLista.NoExiste, p_n_albaran));
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoPuede: throw new NoPermitidoException(String.Format(RecursosAlbaranesCompra.DescuentosAlbaranCompraDameLista.NoPermitido, p_n_albaran));
                    default: throw new NotSupportedException();
                }
            });
            // Unlike the albarán use cases, no text code is translated here. The values go to
            // Descuento in the order its constructor takes them, and ToArray builds the result
            // immediately.
            return descuentos.Select(p =>
            {
                return new IDescuentosAlbaranCompraDameLista.Descuento(p.Ggdtotip_cod, p.Ggdtotip_des, p.Base, p.Pj_dto, p.Importe, p.Monedas_cod, p.Monedas_des, p.Monedas_iso);
            }).ToArray();
        }
    }
}
