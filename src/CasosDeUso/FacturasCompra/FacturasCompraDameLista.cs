/*
 * Returns a page of purchase invoices for one company of a group, using the same header shape as
 * the single-invoice read. Inside one unit-of-work call the company is checked through
 * IVerificaciones, and the repository list is then read with the caller's filters, ordering and
 * paging. Each row is projected into the interface's Factura record, converting the S/N flags into
 * enums and rebuilding the billing address.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasCompra;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Modelos;
using System;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.FacturasCompra;

[CasoDeUso(typeof(IFacturasCompraDameLista), ServiceLifetime.Scoped)]
public class FacturasCompraDameLista : IFacturasCompraDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeFacturasCompra repositorio;
    private readonly IVerificaciones verificaciones;

    public FacturasCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFacturasCompra p_repositorio,
        IVerificaciones p_verificaciones)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        verificaciones = p_verificaciones;
    }

    public IFacturasCompraDameLista.Factura[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros,
        Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        // The final ToArray produces the returned array, and an empty repository result gives an
        // empty array.
        return unidadDeTrabajo
            .Ejecuta(() =>
            {
                // Verification runs before the query in the same lambda. Whatever it does on
                // failure, the list is read only if it returns normally.
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                // ToArray materializes the rows inside the lambda, so the query is enumerated
                // before Ejecuta returns and the mapping below works on loaded data.
                return repositorio.DameListaFacturas(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina,
                        p_elementos)
                    .ToArray();
            })
            .Select(     p =>
            {
                string v_Factutipo_cod = p.Factutipo_cod;
                string v_Factutipo_des = p.Factutipo_des;
                int v_N_factura = p.N_factura;
                int v_Ggclipr_cod = p.Ggclipr_cod;
                string v_Ggclipr_nom = p.Ggclipr_nom;
                string v_S_factura = p.S_factura;
                DateTime v_F_factura = p.F_factura;
                string v_Rsocial_cod = p.Rsocial_cod;
                string v_Rsocial_nom = p.Rsocial_nom;
                string v_Monedas_cod = p.Monedas_cod;
                string v_Monedas_des = p.Monedas_des;
                decimal v_Importe_lineas = p.Importe_lineas;
                decimal v_Importe_dto = p.Importe_dto;
                decimal v_Importe_impu = p.Importe_impu;
                decimal v_Importe_total = p.Importe_total;
                decimal v_Importe_pdte = p.Importe_pdte;
                // Only "N" and "S" are accepted. Any other value, null included, throws
                // NotSupportedException and aborts the whole list, not just that row.
                IFacturasCompraDameLista.Factura.Historica? v_Hist_sn = p.Hist_sn switch
                {
                    "N" => IFacturasCompraDameLista.Factura.Historica.No,
                    "S" => IFacturasCompraDameLista.Factura.Historica.Si,
                    _ => throw new NotSupportedException()
                };
                string v_Fpago_cod = p.Fpago_cod;
                string v_Fpago_des = p.Fpago_des;
                string v_Tefect_cod = p.Tefect_cod;
                string v_Tefect_des = p.Tefect_des;
                // The accounted flag uses the same strict S/N mapping, with the same effect on an
                // unexpected value.
                var v_Contabilizada = p.Contabilizada switch
                {
                    "S" => IFacturasCompraDameLista.Factura.FacturaContabilizada.Si,
                    "N" => IFacturasCompraDameLista.Factura.FacturaContabilizada.No,
                    _ => throw new NotSupportedException()
                };
                DateTime? v_F_prox_vcto = p.F_prox_vcto;
                decimal? v_Importe_prox_vcto = p.Importe_prox_vcto;
                // Email goes through ToString and an explicit cast to Email, as in the
                // single-invoice read.
                var v_Direccion_fac = new IFacturasCompraDameLista.Factura.Direccion(p.Direccion_fac.Rsocdir_cod,
                    p.Direccion_fac.Rsocdir_nom, p.Direccion_fac.Dir, p.Direccion_fac.Cod_postal,
                    p.Direccion_fac.Poblac_cod, p.Direccion_fac.Poblac_nom, p.Direccion_fac.Provi_cod,
                    p.Direccion_fac.Provi_nom, p.Direccion_fac.Paises_cod, p.Direccion_fac.Paises_nom,
                    p.Direccion_fac.Telefono, (Email)p.Direccion_fac.Email.ToString(), p.Direccion_fac.Telefax);

                decimal v_Importe_rec = p.Importe_rec;
                string v_Monedas_iso = p.Monedas_iso;

                // Positional arguments must follow the constructor order, and adjacent fields of
                // the same type would still compile if swapped.
                return new IFacturasCompraDameLista.Factura(v_Factutipo_cod, v_Factutipo_des, v_N_factura,
                    v_Ggclipr_cod, v_Ggclipr_nom, v_S_factura, v_F_factura, v_Rsocial_cod, v_Rsocial_nom, v_Monedas_cod,
                    v_Monedas_des, v_Importe_lineas, v_Importe_dto, v_Importe_impu, v_Importe_total, v_Importe_pdte,
                    v_Hist_sn,
                    v_Fpago_cod, v_Fpago_des, v_Tefect_cod, v_Tefect_des, v_Contabilizada, v_F_prox_vcto,
                    v_Importe_prox_vcto, v_Direccion_fac, v_Importe_rec, v_Monedas_iso);
            }).ToArray();
    }
}
