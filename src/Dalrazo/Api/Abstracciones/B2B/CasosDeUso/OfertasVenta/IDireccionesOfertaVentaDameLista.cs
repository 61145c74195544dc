/*
 * Lists an offer revision's addresses, filtered, ordered and paged. Tipo comes back as a string,
 * because this interface declares no Tipo enum.
 */
using Dalrazo.Filtros;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface IDireccionesOfertaVentaDameLista
{
    Direccion[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>
    /// Same fields, in the same order, as the single-address fetch record.
    /// </summary>
    public record Direccion(string Tipo, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod,
        string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, Email Email, string Telefax);
}
