/*
 * Declares reads of legal entities: an existence check by code, and lists of the entities, their
 * payment conditions, contacts and addresses. The lists are scoped to a company group and take an
 * optional filter, order and paging. Only the entity list also needs a company code.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeRsociales
{
    /// <summary>
    /// Takes the entity code alone, with no group or company code, unlike every list below.
    /// </summary>
    VerificacionRsocial VerificaRsocial(string p_rsocial_cod);

    /// <summary>The legal entities of the company's group, each with its main address.</summary>
    IEnumerable<Rsocial> DameLista(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    /// <summary>
    /// Lists the payment conditions of one entity, each shaped as CondicionRsocial.
    /// </summary>
    IEnumerable<CondicionRsocial> DameListaCondicion(string p_empgrupo_cod, string p_rsocial_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Contacto> DameListaContactos(string p_empgrupo_cod, string p_rsocial_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Direccion> DameListaDireccion(string p_empgrupo_cod, string p_rsocial_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    /// <summary>
    /// The outcomes VerificaRsocial returns.
    /// </summary>
    public enum VerificacionRsocial { Ok, NoExisteRsocial }

    public record Rsocial(
        string Rsocial_cod, string Rsocial_nom, string Nombre_registro, string Web,
        string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal,
        string Poblac_cod, string Poblacion, string Provi_cod, string Provincia,
        string Paises_cod, string Paises, string Telefono, string Email);

    /// <summary>A payment condition of the legal entity.</summary>
    public record CondicionRsocial(string Cod, string Descrip, string Fpago_cod, string Fpago_des, int? Diapag1, int? Diapag2, int? Diapag3, int? Diapag4, string Fin_mes_sn);

    /// <summary>
    /// Same fields as the supplier repository's Contacto, but a separate record type, so values of
    /// one are not values of the other.
    /// </summary>
    public record Contacto(string Contactip_cod, string Nombre, string Telefono, string Email);

    /// <summary>
    /// Unlike the supplier repository's Direccion, it carries no Tipo code.
    /// </summary>
    public record Direccion(
        string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal,
        string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom,
        string Paises_cod, string Paises_nom, string Telefono, string Email, string Telefax);
}
