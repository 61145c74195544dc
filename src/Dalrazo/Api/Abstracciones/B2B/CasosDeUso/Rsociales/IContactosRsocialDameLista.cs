/*
 * Contract for one page of a legal entity's contacts within a group, each with a type code, a
 * name, a phone and an email.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Rsociales;

public interface IContactosRsocialDameLista
{
    Contacto[] Ejecuta(string p_empgrupo_cod, string p_rsocial_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Contacto(string Contactip_cod, string Nombre, string Telefono, string Email);
}
