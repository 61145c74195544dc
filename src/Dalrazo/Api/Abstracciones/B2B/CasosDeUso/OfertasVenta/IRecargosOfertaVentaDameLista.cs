/*
 * Lists the surcharges of one offer revision, filtered, ordered and paged, in the same row shape
 * as its discounts, Ggdtotip fields included.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface IRecargosOfertaVentaDameLista
{
    Recargo[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Recargo(string Ggdtotip_cod, string Ggdtotip_des, decimal Base, decimal Pj_dto, decimal Importe, string Monedas_cod, string Monedas_des, string Monedas_iso);
}
