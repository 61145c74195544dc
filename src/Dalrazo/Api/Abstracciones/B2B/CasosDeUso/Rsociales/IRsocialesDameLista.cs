/*
 * Contract for one page of a company's legal entities, filtered and sorted by the caller. Each
 * Rsocial also holds one address, with its town, province and country as code-and-name pairs, and
 * a phone and an email.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Rsociales;

public interface IRsocialesDameLista
{
    Rsocial[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Rsocial(
        string Rsocial_cod, string Rsocial_nom, string Nombre_registro, string Web,
        string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal,
        string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom,
        string Paises_cod, string Paises_nom, string Telefono, string Email);
}
